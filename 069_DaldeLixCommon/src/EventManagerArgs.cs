/*
 * Event data with an optional caller-supplied tag; EventName starts empty, and EventManager sets
 * it just before calling handlers.
 */
using System;

namespace  DaldeLix.Common
{
    public class EventManagerArgs : EventArgs
    {
        public static readonly EventManagerArgs Empty = new EventManagerArgs();

        public string EventName { get; set; }

        public object? Tag { get; set; }

        public EventManagerArgs(object? tag = null)
        {
            EventName = string.Empty;
            Tag = tag;
        }
    }
}
