using System;
using System.Text;

namespace DaldeLix.Common.Extensions
{
    /// <summary>
    /// Byte-array helpers.
    /// </summary>
    public static class ByteArrayExtensions
    {
        /// <summary>
        /// Converts a hash to a hex string
        /// </summary>
        /// <remarks>This is necessary since .Net Framework 4 and Standard do not support this, Core 3 does though</remarks>
        /// <param name="hashBytes">The hash as a byte array</param>
        /// <returns>Hash as a hex string</returns>
        public static string ToHexString(this byte[] hashBytes)
        {
            if (hashBytes == null)
            {
                throw new ArgumentNullException(nameof(hashBytes));
            }

            // Each byte becomes two lowercase hex digits, so {0x0A, 0xFF} gives "0aff". An empty
            // array gives an empty string.
            StringBuilder hs = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                hs.Append(hashBytes[i].ToString("x2"));
            }

            return hs.ToString();
        }
    }
}
