using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.EventPayloads
{
    /// <summary>  
    /// Common payload
    /// </summary>
    [XmlRoot]
    public class IoAEventPayload_Base
    {
        /// <summary>
        /// Gets or sets the type of attack
        /// </summary>
        [XmlElement]
        public String AttackType { get; set; }

        /// <summary>
        /// Gets or sets the UUID chain identifier to separate multiple concurrent attacks
        /// </summary>
        [XmlElement]
        public string ChainIdentifier { get; set; }

        /// <summary>
        /// Gets the <see cref="IEventDataCollection"/> of Threat Events
        /// </summary>
        [XmlIgnore]
        public SecureEventRecordCollection ThreatEvents { get; set; }

        /// <summary>
        /// Gets or sets the threat events as object for serialization
        /// </summary>
        [XmlArray("ThreatEvents", IsNullable = true)]
        [XmlArrayItem("EventData")]
        public EventData[] ThreatEventsAsobject
        {
            get
            {
                // A fresh array is built on every read, so editing its elements does not change
                // ThreatEvents.
                return IoAEventConversionHelpers.FromIEventData(ThreatEvents).ToArray();
            }
            set
            {
                // A set replaces the whole collection instead of merging. The GUID must match the
                // one in the constructor so deserialized and newly built collections agree.
                ThreatEvents = new SecureEventRecordCollection(Guid.Parse("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}"), value);
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public IoAEventPayload_Base()
        {
            // Starting with an empty collection lets the getter and StringData enumerate without a
            // null check when no events are added.
            ThreatEvents = new SecureEventRecordCollection(Guid.Parse("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}"));
        }
    }
}
