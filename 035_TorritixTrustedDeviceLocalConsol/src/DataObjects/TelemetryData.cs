/*
 * Carries one telemetry row as an index and a text value. It adds AddRange helpers that append raw
 * service rows to the viewer's telemetry enumerable or enumerator types, and the viewer reads the
 * Value of each row.
 */
using System.Collections.Generic;
using System.Linq;

namespace Torritix.TrustedDevice.LocalConsole.Common.DataObjects
{
    public class TelemetryData
    {
        public int Index { get; set; }

        public string Value { get; set; }
    }

    public static class TelemetryDataEnumerableExtensions
    {
        /// <summary>
        /// Does nothing when either argument is null. A TelemetryDataEnumerable receives the whole
        /// object array, including items of other types.
        /// </summary>
        public static void AddRange(this IEnumerable<TelemetryData> source, object[] newItems)
        {
            if (source == null || newItems == null)
            {
                return;
            }
            if (source is TelemetryDataEnumerable)
            {
                (source as TelemetryDataEnumerable).AddRange(newItems);
            }
            else
            {
                source.ToList().AddRange(newItems.OfType<TelemetryData>());
            }
        }

        public static void AddRange(this IEnumerator<TelemetryData> source, IEnumerable<object> newItems)
        {
            if (source == null || newItems == null)
            {
                return;
            }
            // Only a TelemetryDataEnumerator takes the items, and newItems is materialized to an
            // array first. Any other enumerator is left untouched.
            if (source is TelemetryDataEnumerator)
            {
                (source as TelemetryDataEnumerator).AddRange(newItems.ToArray());
            }
        }
    }
}
