namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    /// <summary>
    /// Reserved Message Ids to satisfy Reserved Id requirements for message identifier ranges
    /// </summary>
    public static class IoAReservedMessageIds
    {
        /// <summary>
        /// IoA Event Message Id for Payload Version 1 Events
        /// </summary>
        public const ushort IoAEventPayloadV1 = 0x0;

        /// <summary>
        /// IoA Event Message Id for Payload Version 2 Events
        /// </summary>
        public const ushort IoAEventPayloadV2 = 0x1;

        /// <summary>
        /// Reserved Id for Payload Serialization Exception.  The Secure Event Log API expects an event message
        /// Id of 61441 to be a payload serialization exception 
        /// </summary>
        public const ushort PayloadSerializationException = 0xF001;
    }
}
