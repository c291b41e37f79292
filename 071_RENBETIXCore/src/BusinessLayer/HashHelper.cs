/*
 * Computes the MD5 digest of a string's UTF-8 bytes and returns it as lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace RENBETIX.Core.BusinessLayer
{
    public static class HashHelper
    { 
        public static string CreateMD5Hash(string inputString)
        {
            // Whitespace-only input is rejected along with null and empty.
            if (string.IsNullOrWhiteSpace(inputString))
            {
                throw new ArgumentNullException(nameof(inputString));
            }

            using (var md5 = MD5.Create())
            {
                var inputBytes = Encoding.UTF8.GetBytes(inputString);
                var hashBytes = md5.ComputeHash(inputBytes);

                return ByteArrayToHexString(hashBytes);
            }
        }
        
        private static string ByteArrayToHexString(byte[] ba)
        {
            var hex = new StringBuilder(ba.Length * 2);
            foreach (var b in ba)
            {
                // Two lowercase hex digits per byte, e.g. 10 becomes "0a", so the 16-byte digest
                // always yields 32 characters.
                hex.AppendFormat("{0:x2}", b);
            }
            return hex.ToString();
        }
    }
}
