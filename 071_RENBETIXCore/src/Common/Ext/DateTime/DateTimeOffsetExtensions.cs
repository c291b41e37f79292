using System;
using System.Globalization;

namespace RENBETIX.Core.Common.Ext.DateTime
{
    public static class DateTimeOffsetExtensions
    {
        /// <summary>
        /// The value in local time as ISO 8601 with its offset, for example "2024-03-05T14:07:09+01:00".
        /// </summary>
        public static string ToLocalIso8601String(this DateTimeOffset value)
        {
            return value.ToLocalTime().ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
        }
    }
}
