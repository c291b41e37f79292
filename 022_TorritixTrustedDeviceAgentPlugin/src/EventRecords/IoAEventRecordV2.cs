/*
 * Carries a version 2 IoA attack payload inside a secure event record: each public property reads
 * or writes the wrapped payload, SerializeData stores the payload as UTF-8 XML in Data, and
 * DeserializeData rebuilds the payload from Data. A record built with a payload can be serialized;
 * a record built empty gets its payload only when DeserializeData runs.
 */
using Torritix.TrustedDevice.Agent.Plugin.IOA.EventPayloads;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;
using Torritix.TrustedDevice.Sel.Interfaces;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.EventRecords
{
    /// <summary>
    /// Event record for I/O Attacks
    /// </summary>
    [EventRecord("{2EC77609-FF22-4D67-80F6-93B0ED670A38}", 3, IoAReservedMessageIds.IoAEventPayloadV2)]
    [JsonObject]
    [XmlRoot]
    public class IoAEventRecordV2 : SecureEventRecord
    {
        /// <summary>
        /// Backing payload for every property below; the parameterless constructor leaves it null
        /// until DeserializeData assigns it.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        private IoAEventPayload_V2 _payload;

        /// <summary>
        /// Gets or sets the type of attack
        /// </summary>
        [XmlElement]
        public String AttackType
        {
            get { return _payload.AttackType; }
            set { _payload.AttackType = value; }
        }

        /// <summary>
        /// Gets or sets the UUID chain identifier to separate multiple concurrent attacks
        /// </summary>
        [XmlElement]
        public string ChainIdentifier
        {
            get { return _payload.ChainIdentifier; }
            set { _payload.ChainIdentifier = value; }
        }

        /// <summary>
        /// Gets the <see cref="IEventDataCollection"/> of Threat Events
        /// </summary>
        [XmlIgnore]
        public SecureEventRecordCollection ThreatEvents
        {
            get { return _payload.ThreatEvents; }
            set { _payload.ThreatEvents = value; }
        }

        /// <summary>
        /// Gets or sets the threat events as object for serialization
        /// </summary>
        [XmlArray("ThreatEvents", IsNullable = true)]
        [XmlArrayItem("EventData")]
        public EventData[] TreatEventsAsObject
        {
            // Reading converts the payload's ThreatEvents into an EventData array; writing
            // replaces the payload's ThreatEvents with a new collection built from the array.
            get { return _payload.ThreatEventsAsobject; }
            set { _payload.ThreatEventsAsobject = value; }
        }

        /// <summary>
        /// Gets or sets the previous state
        /// </summary>
        [XmlElement]
        [JsonProperty]
        public ushort PreviousState
        {
            get { return _payload.PreviousState; }
            set { _payload.PreviousState = value; }
        }

        /// <summary>
        /// Gets or sets the current state
        /// </summary>
        [XmlElement]
        [JsonProperty]
        public ushort CurrentState
        {
            get { return _payload.CurrentState; }
            set { _payload.CurrentState = value; }
        }

        /// <inheritdoc/>
        protected override void SerializeData()
        {
            // With no payload, Data keeps whatever value it already had.
            if (_payload != null)
            {
                try
                {
                    // The serializer is built for the concrete V2 type, so PreviousState and
                    // CurrentState are written together with the base payload fields.
                    var xmlSerializer = new XmlSerializer(typeof(IoAEventPayload_V2));
                    using (var stringWriter = new StringWriter())
                    {
                        xmlSerializer.Serialize(stringWriter, _payload);
                        Data = Encoding.UTF8.GetBytes(stringWriter.ToString());
                    }
                }
                catch (System.Xml.XmlException ex)
                {
                    // A failed serialization still leaves Data set, but to the exception message
                    // bytes instead of XML.
                    Data = Encoding.UTF8.GetBytes(ex.Message);
                }
                catch (Exception ex)
                {
                    Data = Encoding.UTF8.GetBytes(ex.Message);
                }
            }
        }

        /// <inheritdoc/>
        protected override void DeserializeData()
        {
            // With no Data, _payload is left as it is, which is null for a record made by the
            // parameterless constructor.
            if (Data != null)
            {
                try
                {
                    var xmlSerializer = new XmlSerializer(typeof(IoAEventPayload_V2));
                    using (var stringReader = new StringReader(Encoding.UTF8.GetString(Data)))
                    {
                        // The bytes are read back as UTF-8, matching the encoding SerializeData
                        // writes with.
                        _payload = xmlSerializer.Deserialize(stringReader) as IoAEventPayload_V2;
                    }
                }
                catch (System.Xml.XmlException ex)
                {
                    // A failed parse still yields a payload, with the exception message as
                    // AttackType and the other fields at their defaults, so the property accessors
                    // keep working.
                    _payload = new IoAEventPayload_V2() { AttackType = ex.Message };
                }
                catch (Exception ex)
                {
                    _payload = new IoAEventPayload_V2() { AttackType = ex.Message };
                }
            }
        }

        /// <summary>
        /// General (de)serialization constructor.
        /// </summary>
        public IoAEventRecordV2() : base() { }

        /// <summary>
        /// Constructor for IoA attack event
        /// </summary>
        /// <param name="payload">Ia attack payload</param>
        public IoAEventRecordV2(IoAEventPayload_V2 payload) : base()
        {
            // The record holds the caller's payload object itself, so later changes to that object
            // show up in this record.
            _payload = payload;
        }

        /// <inheritdoc/>
        protected override string StringData()
        {
            StringBuilder sb = new StringBuilder();

            // For example, chain "c1", type "T" and two events e1 and e2 give "c1 T: e1 e2".
            sb.Append($"{ChainIdentifier} {AttackType}:");

            foreach (var evt in ThreatEvents)
            {
                sb.Append($" {evt}");
            }

            return sb.ToString();
        }
    }
}
