using System;
using System.Globalization;

namespace Torritix.TrustedDevice.Common.CustomExtensions
{
    /// <summary>
    /// ISO 8601 time stamps as the servers exchange them.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// UTC time in ISO 8601 with a "Z" suffix, e.g. 2024-05-01T10:20:30.1234567Z.
        /// </summary>
        public static string ToIso8601(this DateTime dateTime)
        {
            return dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a time stamp; one without a time zone counts as UTC.
        /// </summary>
        public static DateTime ParseDate(this string text)
        {
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }
    }
}
