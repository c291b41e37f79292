/*
 * Wraps the count that GetEventLogCount returns in a data contract.
 */
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    [DataContract]
    public class EventLogCountResult
    {
        [DataMember]
        public int EventLogCount { get; set; }
    }
}
