using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.EventPayloads
{
    /// <summary>
    /// V1 Event payload
    /// </summary>
    public class IoAEventPayload : IoAEventPayload_Base
    {
        /// <summary>
        /// Gets or sets a bool indicating if an event represents a partial attack.
        /// </summary>
        public Boolean IsPartialAttack { get; set; }
    }
}
