/*
 * Carries one security score assessment in a form that serializes through both DataContract and
 * Newtonsoft.Json, and also presents it as a Windows event log entry. Assigning the payload stores
 * a new SecurityScoreAssessment built from the given value, and every derived member reads that
 * stored object. GetAssessment counts the measurement grades and builds a readable report, which
 * MessageFormatArgs passes as its single format argument. EventID ranks the same counts as
 * failure, warning or success.
 */
using System;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Exceptions;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data
{
    /// <summary>
    ///     Defines a simple object that can be used by other parts of this plugin to pass around information regarding a specific
    ///     security score assessment.
    /// </summary>
    [Serializable]
    [DataContract(Name = "EvtRequest")]
    [JsonObject]
    public class SecurityScoreAssessmentEvent : ISecurityScoreAssessmentCalculator, ISecurityScoreAssessmentEvent, IWindowsEventLogEntry
    {
        /// <inheritdoc />
        [DataMember(Name = "serviceTag")]
        [JsonProperty("serviceTag")]
        public string ServiceTag { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "eventType")]
        [JsonProperty("eventType")]
        public string EventType { get; set; } = "securityscore";

        /// <inheritdoc />
        [DataMember(Name = "eventPayload")]
        [JsonProperty("eventPayload")]
        public ISecurityScoreAssessment EventPayload
        {
            get => _eventPayload;
            // Rebuilding the payload as a concrete SecurityScoreAssessment lets EventPayloadClass
            // return the same object typed as the class, whatever ISecurityScoreAssessment
            // implementation was assigned.
            set => _eventPayload = new SecurityScoreAssessment(value); // Re-initialize event payload
        }

        /// <inheritdoc />
        [IgnoreDataMember]
        [JsonIgnore]
        public SecurityScoreAssessment EventPayloadClass => _eventPayload;

        /// <summary>
        /// Starts with an empty assessment, so the getters have a payload to read before anything
        /// is assigned.
        /// </summary>
        private SecurityScoreAssessment _eventPayload = new SecurityScoreAssessment();

        /// <inheritdoc />
        public string GetAssessment()
        {
            var grades = SecurityScoreDataPublisherHelpers.CountGrades(EventPayload.Measurements);
            // The result escalates in order: a warning appends to PASSED, then any failure
            // replaces the whole text, so 2 warnings and 1 fail give just FAILED.
            var result = "PASSED";
            if (grades[SecurityScoreConstants.Grade.Warning] > 0)
            {
                result += ", with warnings";
            }

            if (grades[SecurityScoreConstants.Grade.Fail] > 0)
            {
                result = "FAILED";
            }

            // FromUnixTimeSeconds reads the stored value as seconds since 1970 UTC, and
            // ToLocalTime then shifts it to the machine's time zone for display.
            var timestamp = DateTimeOffset.FromUnixTimeSeconds(EventPayload.EpochTimestamp).DateTime.ToLocalTime();
            // The counts line shows only Pass, Warning and Fail, so NotMeasured components appear
            // only in their own lines. Each component line goes through GradeText so its wording
            // matches the counts.
            var assessment = $"Torritix Trusted Device has completed a security scan of the system with service tag {ServiceTag} at {timestamp}.\n" +
                     $"Result: {result}\n" +
                     $"\nScore: {GetScore()}\n" +
                     $"\nRisk Areas Scanned:\n" +
                     $"(Passed: {grades[SecurityScoreConstants.Grade.Pass]}, Warning: {grades[SecurityScoreConstants.Grade.Warning]}, Fail: {grades[SecurityScoreConstants.Grade.Fail]})\n" +
                     $"- Antivirus solution detected and enabled: {GradeText(EventPayload.Measurements.Antivirus.Grade)}\n" +
                     $"- BIOS Admin Password set: {GradeText(EventPayload.Measurements.BiosAdminPasswordSet.Grade)}\n" +
                     $"- BIOS Verification: {GradeText(EventPayload.Measurements.BiosVerification.Grade)}\n" +
                     $"- ME Verification: {GradeText(EventPayload.Measurements.MEVerification.Grade)}\n" +
                     $"- Disk Encryption: {GradeText(EventPayload.Measurements.DiskEncryption.Grade)}\n" +
                     $"- Firewall solution detected and enabled: {GradeText(EventPayload.Measurements.Firewall.Grade)}\n" +
                     $"- Indicators of Attack detected: {GradeText(EventPayload.Measurements.BiosIoaDetection.Grade)}\n" +
                     $"- CVE Verification: {GradeText(EventPayload.Measurements.CveVerification.Grade)}\n" +
                     $"- Secured Component Verification: {GradeText(EventPayload.Measurements.ScvVerification.Grade)}\n" +
                     $"- TPM enabled: {GradeText(EventPayload.Measurements.Tpm.Grade)}\n";
            return assessment;
        }

        /// <summary>
        /// A grade has two names (Pass/Good, Warning/Moderate, Fail/Bad, NotMeasured/Unknown) and ToString() may give
        /// either; the text names it as its counts do, which the console reads.
        /// </summary>
        private static string GradeText(SecurityScoreConstants.Grade grade) => grade switch
        {
            SecurityScoreConstants.Grade.Pass => "PASS",
            SecurityScoreConstants.Grade.Warning => "WARNING",
            SecurityScoreConstants.Grade.Fail => "FAIL",
            _ => "NOTMEASURED"
        };

        /// <inheritdoc />
        public string GetScore()
        {
            // A null score, which ISecurityScoreAlgorithm documents for disabled scoring, prints
            // as Unavailable in the Score line of GetAssessment.
            if (!EventPayload.Score.HasValue)
            {
                return "Unavailable";
            }
            else
            {
                // ToString on the nullable gives the bare integer, for example 88.
                return EventPayload.Score.ToString();
            }
        }

        /// <inheritdoc />
        [IgnoreDataMember]
        [JsonIgnore]
        public EventLogSource EventLogSource => EventLogSource.TrustedDevice;

        /// <inheritdoc />
        [IgnoreDataMember]
        [JsonIgnore]
        public EventId EventID
        {
            get
            {
                // Unlike GetAssessment, these lookups check ContainsKey first, so a grade missing
                // from the counts is treated as zero.
                var grades = SecurityScoreDataPublisherHelpers.CountGrades(EventPayload.Measurements);

                // Default to success
                var result = EventId.SecurityScoreSuccess;

                // Escalate result if it is currently something else
                if (grades.ContainsKey(SecurityScoreConstants.Grade.Fail) && grades[SecurityScoreConstants.Grade.Fail] > 0)
                {
                    result = EventId.SecurityScoreFailure;
                }
                else if (grades.ContainsKey(SecurityScoreConstants.Grade.Warning) && grades[SecurityScoreConstants.Grade.Warning] > 0)
                {
                    result = EventId.SecurityScoreWarning;
                }

                return result;
            }
        }

        /// <inheritdoc />
        [IgnoreDataMember]
        [JsonIgnore]
        public byte[] ExtraData => Array.Empty<byte>();

        /// <inheritdoc />
        [IgnoreDataMember]
        [JsonIgnore]
        public object[] MessageFormatArgs => new object[] { this.GetAssessment() };
    }
}
