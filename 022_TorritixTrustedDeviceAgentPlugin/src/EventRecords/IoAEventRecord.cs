namespace Torritix.TrustedDevice.Agent.Plugin.IOA.EventRecords
{
    using Torritix.TrustedDevice.Agent.Plugin.IOA.EventPayloads;
    using Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces;
    using Torritix.TrustedDevice.Sel.Interfaces;
    using Newtonsoft.Json;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// Secure event log record for IoA event.
    /// </summary>
    /// <seealso cref="SecureEventRecord" />
    [EventRecord("{2EC77609-FF22-4D67-80F6-93B0ED670A38}", (ushort)3, (ushort)0)]
    [JsonObject]
    [XmlRoot(ElementName = "event")]
    public class IoAEventRecord : SecureEventRecord
    {
        /// <summary>
        /// Data used for serialization
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        private IoAEventPayload _payload;

        /// <summary>
        /// Gets or sets the type of an attack
        /// </summary>
        /// <value>
        /// The threat type.
        /// </value>
        [XmlElement]
        [JsonProperty]
        public string AttackType
        {
            // Every wrapped property reads through _payload, which is set only by DeserializeData;
            // before that, access throws.
            get { return this._payload.AttackType; }
            set { this._payload.AttackType = value; }
        }

        /// <summary>
        /// Gets or sets the chain identifier.
        /// </summary>
        [XmlElement]
        [JsonProperty]
        public string ChainIdentifier
        {
            get { return this._payload.ChainIdentifier; }
            set { this._payload.ChainIdentifier = value; }
        }

        /// <summary>
        /// Gets or sets the threat events that contributed to this event
        /// </summary>
        /// <value>
        /// The threat events.
        /// </value>
        [XmlIgnore]
        [JsonIgnore]
        public SecureEventRecordCollection ThreatEvents
        {
            get { return this._payload.ThreatEvents; }
            set { this._payload.ThreatEvents = value; }
        }

        /// <summary>
        /// Gets or sets the threat events as object data.
        /// </summary>
        /// <value>
        /// The array of the event data in IEventData data type.
        /// </value>
        [XmlArray(ElementName = "ThreatEvents", IsNullable = true)]
        [XmlArrayItem(ElementName = "EventData")]
        public EventData[] TreatEventsAsObject
        {
            // XML writes the events as EventData items under ThreatEvents, while the collection
            // form is ignored by both serializers.
            get { return this._payload.ThreatEventsAsobject; }
            set { this._payload.ThreatEventsAsobject = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether attack is a partially completed one
        /// </summary>
        /// <value>
        ///   true if [is partial attack]; otherwise, false.
        /// </value>
        [XmlElement]
        [JsonProperty]
        public bool IsPartialAttack
        {
            get { return this._payload.IsPartialAttack; }
            set { this._payload.IsPartialAttack = value; }
        }

        /// <summary>
        /// Serializes the data.
        /// </summary>
        protected override void SerializeData()
        {
            // The payload is serialized as XML even though the record's own members carry JSON
            // attributes.
            var serializer = new XmlSerializer(typeof(IoAEventPayload));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, this._payload);
                var encodedString = Encoding.UTF8.GetBytes(writer.ToString());
            }
        }

        /// <summary>
        /// Deserializes the data.
        /// </summary>
        protected override void DeserializeData()
        {
            var serializer = new XmlSerializer(typeof(IoAEventPayload));
            // Data is read as UTF-8 XML; anything that is not an IoAEventPayload leaves _payload
            // null because of the 'as' cast.
            using (var reader = new StringReader(Encoding.UTF8.GetString(this.Data)))
            {
                this._payload = serializer.Deserialize(reader) as IoAEventPayload;
            }
        }
    }
}
