/*
 * Computes an integer security score from 0 to 100 as the share of measured grades that are Pass
 * or Warning, or null when the policy disables scoring or nothing was measured.
 */
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces;
using System;
using System.Linq;
using Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data;
using Torritix.TrustedDevice.Common.Constants;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Algorithms
{
    /// <inheritdoc />
    /// <summary>
    /// This is the SDP security score algorithm (per TAP architecture).
    /// </summary>
    public class SecurityScoreAlgorithmRaw : ISecurityScoreAlgorithm
    {
        /// <inheritdoc />
        public int? CalculateScore(ISecurityScorePolicy policy, ISecurityScoreMeasurements measurements)
        {
            if (policy == null)
            {
                throw new ArgumentNullException(nameof(policy));
            }

            if (!policy.SecurityScoreEnabled)
            {
                return null;
            }

            var grades = SecurityScoreDataPublisherHelpers.CountGrades(measurements);
            var totalMeasurements = grades.Sum(x => x.Value); // Number of measurements
            var totalWarnings = grades[SecurityScoreConstants.Grade.Pass] + grades[SecurityScoreConstants.Grade.Warning];

            // NotMeasured grades are left out of the denominator, so a divisor of zero or less (no
            // measurements, or all NotMeasured) returns null instead of dividing by zero.
            var divisor = totalMeasurements - grades[SecurityScoreConstants.Grade.NotMeasured];
            if (divisor <= 0)
            {
                return null;
            }
            else
            {
                // Integer division truncates: 6 Pass, 2 Warning, 1 Fail and 1 NotMeasured give 100
                // * 8 / 9 = 88.
                return 100 * totalWarnings / divisor;
            }
        }
    }
}
