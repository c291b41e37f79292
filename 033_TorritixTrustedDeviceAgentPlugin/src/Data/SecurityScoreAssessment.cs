/*
 * Defines the serialized security score payload and the rule for keeping its correlation id. The
 * copy constructor carries over grades, score, timestamp and id. ShouldCorrelationIdRemainSame
 * compares a new assessment with the previous one to decide whether the id continues.
 */
using System;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data
{
    /// <summary>
    /// The grade of one measured component.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ComponentMeasurements")]
    [JsonObject]
    public class ComponentMeasurements : IComponentMeasurements
    {
        /// <summary>
        /// A component that was never graded reports NotMeasured.
        /// </summary>
        [DataMember(Name = "grade")]
        [JsonProperty("grade")]
        public SecurityScoreConstants.Grade Grade { get; set; } = SecurityScoreConstants.Grade.NotMeasured;
    }

    /// <summary>
    /// The payload of a security score event: the grades, the score and when it was computed. Its correlation
    /// id stays the same while the grades and score do.
    /// </summary>
    [Serializable]
    [DataContract(Name = "EvtPayload")]
    [JsonObject]
    public class SecurityScoreAssessment : ISecurityScoreAssessment, ICorrelationId
    {
        public SecurityScoreAssessment()
        {
        }

        public SecurityScoreAssessment(ISecurityScoreAssessment assessment)
        {
            // A null source keeps the defaults: empty measurements, no score, timestamp 0 and no
            // correlation id.
            if (assessment == null)
            {
                return;
            }

            Measurements = assessment.Measurements ?? new SecurityScoreMeasurements();
            Score = assessment.Score;
            EpochTimestamp = assessment.EpochTimestamp;
            CorrelationId = assessment.CorrelationId;
        }

        [DataMember(Name = "measurements")]
        [JsonProperty("measurements")]
        public ISecurityScoreMeasurements Measurements { get; set; } = new SecurityScoreMeasurements();

        [DataMember(Name = "score")]
        [JsonProperty("score")]
        public int? Score { get; set; }

        [DataMember(Name = "epochTimestamp")]
        [JsonProperty("epochTimestamp")]
        public long EpochTimestamp { get; set; }

        [DataMember(Name = "correlationId")]
        [JsonProperty("correlationId")]
        public string CorrelationId { get; set; }

        /// <summary>
        /// The id stays while the score and every grade are unchanged.
        /// </summary>
        public bool ShouldCorrelationIdRemainSame(ICorrelationId previousRecord)
        {
            // A previous record of any other type, or a different score, ends the correlation; two
            // missing scores count as equal.
            if (!(previousRecord is SecurityScoreAssessment previous) || previous.Score != Score)
            {
                return false;
            }

            // The timestamp is left out, so a re-run with the same results keeps the id. Example:
            // two scores of 80 where only the firewall grade changed give different grade strings,
            // so the id changes.
            return Grades(Measurements) == Grades(previous.Measurements);
        }

        /// <summary>
        /// Ten grades are joined in a fixed order; changing the list or the order changes which
        /// differences count.
        /// </summary>
        private static string Grades(ISecurityScoreMeasurements m) =>
            string.Join(",", m.Antivirus.Grade, m.Firewall.Grade, m.DiskEncryption.Grade, m.Tpm.Grade, m.BiosVerification.Grade,
                m.MEVerification.Grade, m.BiosIoaDetection.Grade, m.BiosAdminPasswordSet.Grade, m.CveVerification.Grade, m.ScvVerification.Grade);
    }
}
