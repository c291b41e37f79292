/*
 * Packs a user name and password hash into one Base64 string and unpacks it again; the two values
 * are joined with "@@@" and the text is encoded as UTF-16 before Base64.
 */
using System;
using System.Text;

namespace LORVENIA.Base.Service.BusinessLayer.Services.Security
{
    class CryptoUser
    {

        public string UserName { get; set; }
        public string UserPwdHash { get; set; }

        public string Crypt()
        {
            return Convert.ToBase64String(Encoding.Unicode.GetBytes(UserName + "@@@" + UserPwdHash));
        }

        public static CryptoUser Decrypt(string AIText)
        {
            if (string.IsNullOrEmpty(AIText))
            {
                throw new ArgumentNullException("AIText");
            }

            // Convert.FromBase64String throws FormatException when the input is not valid Base64.
            string lc_Decrypted = Encoding.Unicode.GetString(Convert.FromBase64String(AIText));
            string[] lc_parts = lc_Decrypted.Split(new string[] { "@@@" }, StringSplitOptions.None);

            // Exactly two parts are required, so a name or hash that itself contains "@@@" makes
            // the split yield more parts and Decrypt throws.
            if (lc_parts.Length != 2)
            {
                throw new System.ApplicationException("Error in Decrypt Userinformation");
            }

            return new CryptoUser() { UserName = lc_parts[0], UserPwdHash = lc_parts[1] };
        }

    }
}
