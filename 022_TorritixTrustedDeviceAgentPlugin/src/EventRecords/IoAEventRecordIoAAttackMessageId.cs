using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.EventRecords
{
    /// <summary>
    /// Message Ids for IoA attack events
    /// </summary>
    [MessageId("{2EC77609-FF22-4D67-80F6-93B0ED670A38}", 3)]
    public enum IoAEventRecordIoAAttackMessageId
    {
        /// <summary>
        /// IoA Event Message Id for Payload Version 1 Events
        /// </summary>
        IoAEventPayloadV1 = IoAReservedMessageIds.IoAEventPayloadV1,

        /// <summary>
        /// IoA Event Message Id for Payload Version 2 Events
        /// </summary>
        IoAEventPayloadV2 = IoAReservedMessageIds.IoAEventPayloadV2,

        /// <summary>
        /// Exception occurred when serializing payload
        /// </summary>
        PayloadSerializationException = IoAReservedMessageIds.PayloadSerializationException
    }
}
