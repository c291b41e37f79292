using System;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums;
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// Represents SIEM metadata fields for a record object.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SiemIntegrationRecord"), JsonObject]
    public class SiemIntegrationRecord : ISerializable
    {
        #region Public variables

        /// <summary>
        /// String Timestamp format required for SIEM integration JSON serialization.
        /// </summary>
        public const string TimestampFormat = "yyyyMMddTHHmmssZ";
        /// <summary>
        /// Prefix added to digest source name strings.
        /// </summary>
        public const string DigestSourceNameIdentifier = "Digest:";
        /// <summary>
        /// Bitwise OR'ed with digest source index to indicate digest entry type.
        /// </summary>
        public const int DigestSourceIndexIdentifier = 0x100000; // equal to 1 << 20

        #endregion

        #region Public parameters passable to payload

        /// <summary>
        /// JSON payload for the SIEM endpoint data of the record.
        /// </summary>
        [DataMember(Name = "data"),
        JsonProperty("data")]
        public object Data { get; set; } = null;

        /// <summary>
        /// The correlation identifier associated with the record.
        /// </summary>
        [DataMember(Name = "correlationId"),
        JsonProperty("correlationId")]
        public string CorrelationId { get; set; } = null;

        /// <summary>
        /// String timestamp associated with the record.
        /// </summary>
        [DataMember(Name = "timestamp"),
        JsonProperty("timestamp")]
        public string Timestamp { get; set; }

        /// <summary>
        /// String of instigated Plugin associated with the record.
        /// </summary>
        [DataMember(Name = "sourceName"),
        JsonProperty("sourceName")]
        public string SourceName { get; set; }

        /// <summary>
        /// Numeric value for Plugin instigator associated with the record.
        /// </summary>
        [DataMember(Name = "sourceIndex"),
        JsonProperty("sourceIndex")]
        public int SourceIndex { get; set; }

        /// <summary>
        /// String severity associated with the record.
        /// </summary>
        [DataMember(Name = "severityName"),
        JsonProperty("severityName")]
        public string SeverityName { get; set; }

        /// <summary>
        /// Numeric value for severity associated with the record.
        /// </summary>
        [DataMember(Name = "severityIndex"),
        JsonProperty("severityIndex")]
        public int SeverityIndex { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets the source information based on the specified Plugin source value.
        /// Optionally indicates whether the source information should be marked as
        /// summary information.
        /// </summary>
        /// <param name="source">The source of the notification.</param>
        /// <param name="summary">True if the source information should be marked as summary information.</param>
        public void SetSource(SiemIntegrationSource source, bool summary = false)
        {
            // Non-summary records get an empty prefix and index flag 0, so the plain source name
            // and value are used.
            string name = "";
            int index = 0;

            if (summary)
            {
                name = DigestSourceNameIdentifier;
                index = DigestSourceIndexIdentifier;
            }

            SourceName = name + source.ToString();
            // Example: SecurityScore (4) in summary mode gives index 0x100004 = 1048580 and name
            // "Digest:SecurityScore".
            SourceIndex = index | (int)source;
        }

        /// <summary>
        /// Sets the severity information based on the specified severity value.
        /// </summary>
        /// <param name="severity">The severity of the notification.</param>
        public void SetSeverity(SiemIntegrationSeverity severity)
        {
            SeverityName = severity.ToString();
            // The numeric index falls as severity rises: Fatal 0, then Error 1, Warning 2, Info 3.
            SeverityIndex = (int)severity;
        }

        #endregion

        #region ISerializable

        /// <summary>
        /// Gets the serializable data out of the ISiemIntegrationRecord object.
        /// </summary>
        /// <param name="info">The SerializationInfo data container to be serialized.</param>
        /// <param name="context">The StreamingContext.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            // The keys here must match those read in the deserializing constructor below.
            info.AddValue("Data", Data);
            info.AddValue("CorrelationId", CorrelationId);
            info.AddValue("Timestamp", Timestamp);
            info.AddValue("SourceName", SourceName);
            info.AddValue("SourceIndex", SourceIndex);
            info.AddValue("SeverityName", SeverityName);
            info.AddValue("SeverityIndex", SeverityIndex);
        }

        /// <summary>
        /// Creates an empty record.
        /// </summary>
        public SiemIntegrationRecord()
        {
        }

        /// <summary>
        /// The ISiemIntegrationRecord constructor which deserializes the serialized
        /// SiemIntegrationRecord object.
        /// </summary>
        /// <param name="info">The SerializationInfo data container to be serialized.</param>
        /// <param name="streamingContext">The StreamingContext.</param>
        protected SiemIntegrationRecord(SerializationInfo info, StreamingContext streamingContext)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            // Data is read back as an untyped object; its payload type is not restored here.
            this.Data = info.GetValue("Data", typeof(object));
            this.CorrelationId = info.GetValue("CorrelationId", typeof(string)) as string;
            this.Timestamp = info.GetValue("Timestamp", typeof(string)) as string;
            this.SourceName = info.GetValue("SourceName", typeof(string)) as string;
            // A missing or null int falls back to 0 through the nullable cast.
            this.SourceIndex = (info.GetValue("SourceIndex", typeof(int?)) as int?).GetValueOrDefault();
            this.SeverityName = info.GetValue("SeverityName", typeof(string)) as string;
            this.SeverityIndex = (info.GetValue("SeverityIndex", typeof(int?)) as int?).GetValueOrDefault();
        }

        #endregion
    }
}
