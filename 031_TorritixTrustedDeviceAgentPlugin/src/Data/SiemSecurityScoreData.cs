/*
 * Converts one security score assessment into a single SIEM record. ProcessData checks the input
 * type and derives a UTC record timestamp from the payload's epoch seconds. The constructor copies
 * the event type, measurements, score, epoch timestamp and correlation ID from the calculator's
 * EventPayload into the record's data object. The event ID is then mapped to a severity, and the
 * record's correlation ID comes from the same EventPayload field as the payload's own.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using System.Globalization;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// Represents the security score assessment data that can be written to or read from
    /// as JSON.
    /// </summary>
    [Serializable]
    [DataContract(Name = "SiemSecurityScoreData"), JsonObject]
    public class SiemSecurityScoreData
    {
        #region Public properties

        /// <summary>
        /// The type of security score assessment event.
        /// </summary>
        [DataMember(Name = "eventType"),
        JsonProperty("eventType")]
        public string EventType { get; set; }

        /// <summary>
        /// An object containing the measurements of configuration settings on the computer at the time of assessment.
        /// </summary>
        [DataMember(Name = "measurements"),
        JsonProperty("measurements")]
        public ISecurityScoreMeasurements Measurements { get; set; }

        /// <summary>
        /// The weighted score associated with the assessment measurements.
        /// </summary>
        [DataMember(Name = "score"),
        JsonProperty("score")]
        public int? Score { get; set; }

        /// <summary>
        /// The epoch timestamp for the Security Score Assessment event.
        /// </summary>
        [DataMember(Name = "timestamp"),
        JsonProperty("timestamp")]
        public long EpochTimestamp { get; set; }

        /// <summary>
        /// The session identifier for an Security Score Assessment event.
        /// </summary>
        [DataMember(Name = "correlationId"),
        JsonProperty("correlationId")]
        public string CorrelationId { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Deserializing constructor.
        /// </summary>
        /// <param name="securityScoreAssessmentCalculator"></param>
        public SiemSecurityScoreData(ISecurityScoreAssessmentCalculator securityScoreAssessmentCalculator)
        {
            if (securityScoreAssessmentCalculator == null)
            {
                throw new ArgumentNullException(nameof(securityScoreAssessmentCalculator));
            }

            this.EventType = securityScoreAssessmentCalculator.EventType;
            this.Measurements = securityScoreAssessmentCalculator.EventPayload.Measurements;
            // The score is nullable and is copied as is, so a missing score serializes as null
            // under "score".
            this.Score = securityScoreAssessmentCalculator.EventPayload.Score;
            // The raw epoch value is kept even when ProcessData falls back to the current time for
            // the record timestamp.
            this.EpochTimestamp = securityScoreAssessmentCalculator.EventPayload.EpochTimestamp;
            this.CorrelationId = securityScoreAssessmentCalculator.EventPayload.CorrelationId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns at most one record. The list is empty for null input or input of the wrong type;
        /// a null logHelper throws.
        /// </summary>
        public static IEnumerable<SiemIntegrationRecord> ProcessData(object data, ILogHelper logHelper, bool summary = false)
        {
            var serializableData = new List<SiemIntegrationRecord>();

            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }
            // Null input is not an error: it is logged at trace level and gives an empty result.
            if (data == null)
            {
                logHelper.LogTrace("Retrieved empty Security Score data");
                return serializableData;
            }

            // Any object that does not implement ISecurityScoreAssessmentCalculator is logged with
            // its runtime type and yields no records.
            if (data is not ISecurityScoreAssessmentCalculator securityScoreAssessmentCalculator)
            {
                logHelper.LogError($"Retrieved Security Score of unexpected type {data.GetType()}");
                return serializableData;
            }

            logHelper.LogTrace("Processing Security Score data");

            DateTime timestamp;
            try
            {
                // FromUnixTimeSeconds accepts only -62135596800 to 253402300799 seconds. Any value
                // outside that range throws and is handled below.
                timestamp = DateTimeOffset.FromUnixTimeSeconds(securityScoreAssessmentCalculator.EventPayload.EpochTimestamp).UtcDateTime;
            }
            catch (ArgumentOutOfRangeException)
            {
                // On an out-of-range epoch, the record carries the processing time, while the
                // payload still holds the original raw value.
                timestamp = DateTime.UtcNow;
            }

            SiemSecurityScoreData recordPayload = new(securityScoreAssessmentCalculator);

            SiemIntegrationSeverity severity;
            // EventId.WARN maps to Warning (2) and EventId.ERROR maps to Error (1). Every other
            // event ID falls to the default case.
            switch (securityScoreAssessmentCalculator.EventID)
            {
                case EventId.WARN:
                    severity = SiemIntegrationSeverity.Warning;
                    break;

                case EventId.ERROR:
                    severity = SiemIntegrationSeverity.Error;
                    break;

                // Any unmatched event ID, including ones added later, is reported as Info (3).
                default:
                    severity = SiemIntegrationSeverity.Info;
                    break;
            }
            var record = new SiemIntegrationRecord
            {
                Data = recordPayload,
                CorrelationId = securityScoreAssessmentCalculator.EventPayload.CorrelationId,
                Timestamp = timestamp.ToString(SiemIntegrationRecord.TimestampFormat, CultureInfo.InvariantCulture),
            };
            record.SetSeverity(severity);
            // With summary set, SourceName becomes "Digest:SecurityScore" and SourceIndex becomes
            // 0x100000 | 4 = 1048580. Without it, they are "SecurityScore" and 4.
            record.SetSource(SiemIntegrationSource.SecurityScore, summary);
            serializableData.Add(record);

            return serializableData;
        }

        #endregion
    }
}
