/*
 * Formats an event as text. With eventData set to true the result reads, for example, "<timestamp>
 * Component: 3 Id: 7 Error " followed by the record's own ToString. With false, only that ToString
 * is returned.
 */
using System;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Contains helpers for the "IEventData" interface
    /// </summary>
    public static class IEventDataHelpers
    {
        public static string ToString(this IEventData record, bool eventData, bool includeTimeStamp = true)
        {
            if (record is null)
                throw new ArgumentNullException(nameof(record));

            return  eventData  ? $"{(includeTimeStamp ? $"{record.Timestamp} " : "")}Component: {record.ComponentId} Id: {record.MessageId} {record.Severity} {record.ToString()}" : record.ToString();
        }
    }
}
