/*
 * Tags an event record class with its queue Guid, component id and message id, which GetQueueGuid
 * reads back. A malformed identifier throws FormatException when the attribute is read.
 */
using System;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class EventRecordAttribute : Attribute
    {
        public const string SystemEventQueueImplicitMatchValue = "{00000000-0000-0000-0000-000000000000}";
        public EventRecordAttribute(string identifier, ushort type, ushort subtype)
        {
            QueueId = new Guid(identifier);
            ComponentId = type;
            MessageId = subtype;
        }

        public Guid QueueId { get; private set; }

        public ushort ComponentId { get;  private set; }

        public ushort MessageId { get; private set; }
    }
}
