using System;
using System.Globalization;

namespace RENBETIX.Core.Framework
{
    /// <summary>
    /// Times of day of time-recording rules as the databases store them ("HH:mm:ss").
    /// </summary>
    public static class ZEHelper
    {
        private const string TimeFormat = @"hh\:mm\:ss";

        public static string TimeSpanToString(TimeSpan zeit)
        {
            return zeit.ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The time of day of a stored text; it applies to whatever day it is used on (see
        /// <see cref="ToDateTimeOffset"/>). Text in another format throws.
        /// </summary>
        public static TimeSpan StringToZeitForDynamic(string zeit)
        {
            return TimeSpan.ParseExact(zeit, TimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>The time of day on today's local date, with the local offset.</summary>
        public static DateTimeOffset ToDateTimeOffset(this TimeSpan zeit)
        {
            return new DateTimeOffset(DateTime.Today.Add(zeit));
        }
    }
}
