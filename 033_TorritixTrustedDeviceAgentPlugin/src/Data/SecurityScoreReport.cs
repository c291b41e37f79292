using System;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data
{
    /// <summary>
    ///     Defines an object that represents the status of a response to the RetrieveSecurityScoreReport API of
    ///     IPC plugin.
    /// </summary>
    public class SecurityScoreReport
    {
        /// <summary>
        ///     Result of the request.
        /// </summary>
        public SecurityScoreReturnValue ReturnCode { get; set; }

        /// <summary>
        ///     String containing the score assessment as a JSON object.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        ///     Most recent security score assessment.
        /// </summary>
        public ISecurityScoreAssessmentEvent SecurityScoreAssessment { get; set; }
    }
}
