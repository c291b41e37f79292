/*
 * Hashes a password string with SHA-1 after encoding it as ASCII, returning the digest either as
 * ASCII text or, in the V2 form, as Base64; both reject null or empty input with
 * ArgumentNullException.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace LORVENIA.Base.Service.BusinessLayer.Services.Security
{
    /// <summary>CryptoHelper Hilfsklasse für Passwörter</summary>
    public class CryptoHelper
	{
        #region Hash/Salt Creation
        [Obsolete]
        public static string CreateHash(string AIPassword)
        {
            if(string.IsNullOrEmpty(AIPassword))
            {
                throw new ArgumentNullException("AIPassword");
            }

            byte[] data = Encoding.ASCII.GetBytes(AIPassword);

            using(SHA1CryptoServiceProvider lc_Provider = new SHA1CryptoServiceProvider())
            {
				byte[] hash = lc_Provider.ComputeHash(data);
				// The hash bytes are turned into text by ASCII decoding, so the result differs
				// from CreateHashV2 for the same password.
				return Encoding.ASCII.GetString(hash);
			}
        }

		public static string CreateHashV2(string AIPassword)
		{
			if (string.IsNullOrEmpty(AIPassword))
			{
				throw new ArgumentNullException("AIPassword");
			}

			byte[] data = Encoding.ASCII.GetBytes(AIPassword);

			using (SHA1CryptoServiceProvider lc_Provider = new SHA1CryptoServiceProvider())
			{
				byte[] hash = lc_Provider.ComputeHash(data);
				// A 20-byte SHA-1 digest gives a 28-character Base64 string.
				return Convert.ToBase64String(hash);
			}
		}
		#endregion
	}
}
