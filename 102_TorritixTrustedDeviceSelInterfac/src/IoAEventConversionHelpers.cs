/*
 * Copies any sequence of IEventData into a list of concrete EventData objects, one for each input,
 * in the same order.
 */
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Helper for converting IoA events to other types of events
    /// </summary>
    public static class IoAEventConversionHelpers
    {
        public static List<EventData> FromIEventData(IEnumerable<IEventData> events)
        {
            List<EventData> data = new List<EventData>();

            // A null sequence yields an empty list, not null.
            if (events != null)
            {
                foreach (var e in events)
                {
                    // Each of the five fields is set from the source, and Data is passed on as
                    // returned, without cloning here.
                    EventData d = new EventData()
                    {
                        Timestamp = e.Timestamp,
                        Severity = e.Severity,
                        ComponentId = e.ComponentId,
                        MessageId = e.MessageId,
                        Data = e.Data
                    };
                    data.Add(d);
                }
            }

            return data;
        }
    }
}
