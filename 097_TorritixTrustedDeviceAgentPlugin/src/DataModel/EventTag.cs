/*
 * Wraps one string naming a telemetry event type, serialized under the data-contract name
 * EventTag.
 */
using System;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.DataModel
{
    /// <summary>
    /// EventTag/EventType used for tagging telemetry events.
    /// </summary>
    [DataContract(Name = "EventTag")]
    [PublicAPI]
    [Serializable]
    public class EventTag
    {
        /// <summary>
        /// TelemetryProvider passes this string to the SDK as the event name and uses it in log
        /// messages.
        /// </summary>
        [DataMember(Name = "Value")]
        public string Value { get; protected set; }

        public EventTag(string tag)
        {
            Value = tag;
        }
    }
}
