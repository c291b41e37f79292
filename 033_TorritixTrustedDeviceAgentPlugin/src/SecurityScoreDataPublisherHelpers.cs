/*
 * Counts how many of ten security-score components received each grade. It first gives every
 * defined grade a zero count, then gathers the ten component measurements from the input and adds
 * one to the count for each component's grade.
 */
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher
{
    /// <summary>
    /// Helper methods for Security Score Data Publisher Plugin
    /// </summary>
    public static class SecurityScoreDataPublisherHelpers
    {
        /// <summary>
        /// Count the number of components with each grade.
        /// </summary>
        /// <param name="measurements">Measurements</param>
        /// <returns>Grades keys with count values</returns>
        public static Dictionary<SecurityScoreConstants.Grade, int> CountGrades(ISecurityScoreMeasurements measurements)
        {
            if (measurements == null)
            {
                throw new ArgumentNullException(nameof(measurements));
            }

            Dictionary<SecurityScoreConstants.Grade, int> grades = new Dictionary<SecurityScoreConstants.Grade, int>();
            // Every grade starts at zero, so grades that no component received still appear in the
            // result, and the increment below always finds an existing key for any defined grade.
            foreach (SecurityScoreConstants.Grade grade in Enum.GetValues(typeof(SecurityScoreConstants.Grade)))
            {
                grades[grade] = 0;
            }

            List<IComponentMeasurements> componentMeasurementsList = new List<IComponentMeasurements>();
            componentMeasurementsList.Add(measurements.Antivirus);
            componentMeasurementsList.Add(measurements.Firewall);
            componentMeasurementsList.Add(measurements.DiskEncryption);
            componentMeasurementsList.Add(measurements.Tpm);
            componentMeasurementsList.Add(measurements.BiosVerification);
            componentMeasurementsList.Add(measurements.MEVerification);
            componentMeasurementsList.Add(measurements.BiosIoaDetection);
            componentMeasurementsList.Add(measurements.BiosAdminPasswordSet);
            componentMeasurementsList.Add(measurements.CveVerification);
            componentMeasurementsList.Add(measurements.ScvVerification);

            // Each of the ten components is counted exactly once, so the counts add up to ten. For
            // example, seven components at one grade and three at another give 7 and 3, with 0 for
            // every other grade.
            foreach (IComponentMeasurements componentMeasurements in componentMeasurementsList)
            {
                grades[componentMeasurements.Grade]++;
            }

            return grades;
        }
    }
}
