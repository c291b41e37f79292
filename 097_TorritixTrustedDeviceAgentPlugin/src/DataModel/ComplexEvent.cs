using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JetBrains.Annotations;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.DataModel
{
    /// <summary>
    /// Data contract for one tagged event made of a tag and string key-value pairs.
    /// </summary>
    [PublicAPI]
    [Serializable]
    [DataContract(Name = "ComplexEvent")]
    /// <summary>
    /// Internal class that describes the complex event telemetry object.
    /// Contains tag type and message content.
    /// </summary>
    public class ComplexEvent
    {
        /// <summary>
        /// Serialized under the member name "Value", the same name EventTag uses for its string.
        /// </summary>
        [DataMember(Name = "Value")]
        /// <summary>
        /// Tag of eventType
        /// </summary>
        public EventTag Tag { get; protected set; }

        /// <summary>
        /// Held as given; null or empty collections are passed on to the SDK unchanged.
        /// </summary>
        [DataMember(Name = "KeyValuePairs")]
        /// <summary>
        /// Content of message, containing pair of key and value counter
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> KeyValuePairs { get; set; }

        /// <summary>
        /// Construct the complex event for telemetry 
        /// </summary>
        /// <param name="tag"> EventType/Tag value </param>
        /// <param name="keyValuePairs"> Event message </param>
        public ComplexEvent(EventTag tag, IEnumerable<KeyValuePair<string, string>> keyValuePairs)
        {
            Tag = tag;
            KeyValuePairs = keyValuePairs;
        }
    }
}
