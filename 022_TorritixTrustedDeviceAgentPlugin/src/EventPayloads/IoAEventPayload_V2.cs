using System;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.EventPayloads
{
    /// <summary>
    /// V2 Event Payload adds ability to track state changes
    /// </summary>
    public class IoAEventPayload_V2 : IoAEventPayload_Base
    {
        /// <summary>
        /// Gets or sets the previous state
        /// </summary>
        public UInt16 PreviousState { get; set; }

        /// <summary>
        /// Gets or sets the current state
        /// </summary>
        public UInt16 CurrentState { get; set; }
    }
}
