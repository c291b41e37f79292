/*
 * Marks an enum as naming the message ids of one component in a queue. EventQueueDataHelpers keys
 * it by QueueId and ComponentId.
 */
using System;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = true)]
    public class MessageIdAttribute : Attribute
    {
        public MessageIdAttribute(string queueId, ushort componentId)
        {
            QueueId = Guid.Parse(queueId);
            ComponentId = componentId;
        }

        public Guid QueueId { get; }
        public ushort ComponentId { get;  }
    }
}
