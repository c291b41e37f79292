using System;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Plain event data: the form in which events are copied into other records (for example the threat
    /// events of an IoA record) and serialized.
    /// </summary>
    [Serializable]
    public class EventData : IEventData
    {
        public DateTime Timestamp { get; set; }

        public EventSeverity Severity { get; set; }

        public ushort ComponentId { get; set; }

        public ushort MessageId { get; set; }

        public byte[] Data { get; set; }
    }
}
