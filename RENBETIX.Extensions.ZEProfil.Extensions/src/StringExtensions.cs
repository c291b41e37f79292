using System;
using System.Text;

namespace RENBETIX.Extensions.ZEProfil.Extensions
{
    /// <summary>
    /// Base64 form of text (UTF-8), as profile data carries it; null stays null.
    /// </summary>
    public static class StringExtensions
    {
        public static string EncodeToBase64(this string value)
        {
            return value == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        public static string DecodeFromBase64(this string value)
        {
            return value == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }
    }
}
