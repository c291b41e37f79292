/*
 * Marks an enum as naming the component ids of the queue whose Guid string is given. A malformed
 * Guid throws FormatException.
 */
using System;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = true)]
    public class ComponentIdAttribute : Attribute
    {
        public ComponentIdAttribute(string queueId)
        {
            QueueId = Guid.Parse(queueId);
        }

        public Guid QueueId { get; }
    }
}
