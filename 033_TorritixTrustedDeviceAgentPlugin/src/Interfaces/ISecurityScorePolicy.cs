using System;
using System.ComponentModel.DataAnnotations;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Interfaces
{
    /// <summary>
    /// Selects which scoring algorithm is applied. Raw refers to the SDP security score algorithm.
    /// </summary>
    public enum SecurityScoreAlgorithmIndex
    {
        /// <summary>
        /// Zero is the default for an unset enum, so a policy that never assigns an index reads as
        /// Unspecified rather than as a particular algorithm.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// The numeric values may be stored in policy data, so existing members should keep their
        /// numbers when new ones are added.
        /// </summary>
        Raw = 1
    }

    /// <summary>
    ///     Defines a settings object that contains security score data publisher policies.
    /// </summary>
    public interface ISecurityScorePolicy : IDeviceRegistrationPolicy, IServerCommunicationPolicy, INetworkRetryPolicy, IPolicyObject, IEquatable<ISecurityScorePolicy>, IValidatableObject
    {
        /// <summary>
        ///     Enables/disables security score within TDA.
        /// </summary>
        bool SecurityScoreEnabled { get; set; }

        /// <summary>
        ///     Specifies the amount of time to delay, in minutes, at TDA plugin startup before starting an
        ///     assessment. This delay is applied after TDA is loaded and begins its assessment (i.e. is delayed
        ///     from "logon to command prompt time).
        /// </summary>
        int DelayedStartupInMinutes { get; set; }

        /// <summary>
        ///     Specifies the amount of time between assessments, in minutes. This is the interval in which TDA
        ///     will evaluate the environment and report to the server. A value of 0 implies assessments will
        ///     not occur until the next TDA startup.
        /// </summary>
        int SecurityScoreAssessmentIntervalInMinutes { get; set; }

        /// <summary>
        /// Gets the security score algorithm index
        /// </summary>
        SecurityScoreAlgorithmIndex SecurityScoreAlgorithmIndex { get; set; }

        /// <summary>
        ///     Log the values of this object, if logging is enabled.
        /// </summary>
        /// <param name="logHelper">Helper class for logging.</param>
        void LogPolicyValues(ILogHelper logHelper);
    }
}
