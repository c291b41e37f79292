namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces
{
    using Torritix.TrustedDevice.Common.Interfaces;

    /// <summary>
    /// This interface provides values for all of the publisher policies
    /// </summary>
    public interface ISecurityScorePolicy : IDeviceRegistrationPolicy, IServerCommunicationPolicy, INetworkRetryPolicy
    {
        /// <summary>
        /// Gets a value indicating whether Security Score processing is enabled:
        /// True = Enabled; False = Disabled
        /// </summary>
        bool SecurityScoreEnabled { get; }

        /// <summary>
        /// Gets a value indicate the number of minutes to wait before establishing a
        /// connection to the server.  This is to prevent lots of devices attempting to 
        /// connect to a server at the same time after some interruption.
        /// </summary>
        int DelayedStartupInMinutes { get; }

        /// <summary>
        /// Gets a value indicating the minimum number of minutes between
        /// Security Score assessments and publishing results to the server.
        /// </summary>
        int SecurityScoreAssessmentIntervalInMinutes { get; }

        /// <summary>
        /// Gets a value indicating which specific algorithms are used when
        /// considering operating sytem checks as part of the Security Score
        /// assessment.
        /// </summary>
        SecurityScoreAlgorithmIndex SecurityScoreAlgorithmIndex { get; }
    }
}
