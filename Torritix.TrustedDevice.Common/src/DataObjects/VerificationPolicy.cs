/*
 * Holds the verification policy read from XML, each property under an element of the same name.
 * Every property starts at its Default constant, so an element missing from the XML leaves that
 * default in place. LogPolicyValues writes only the scheduling values.
 */
using System;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// Policy shared by the verification plug-ins (ME, CVE): when the first verification runs, how often it
    /// repeats, and the network retry settings.
    /// </summary>
    [Serializable]
    public class VerificationPolicy : INetworkRetryPolicy, IPolicyObject
    {
        public const int DefaultDelayedStartupInMinutes = 0;
        public const int DefaultRefreshIntervalInHours = 24;
        /// <summary>
        /// These two give the range printed beside RefreshIntervalInHours: 1 to 168 hours, which is
        /// one hour to seven days. Nothing in this class clamps the interval to them.
        /// </summary>
        public const int DefaultMinimumRefreshIntervalInHours = 1;
        public const int DefaultMaximumRefreshIntervalInHours = 168;
        public const int DefaultWaitMilliseconds = 5000;
        public const int DefaultSoftErrorRetryLimit = 3;
        public const int DefaultHardErrorRetryLimit = 1;

        [XmlElement("DelayedStartupInMinutes")]
        public int DelayedStartupInMinutes { get; set; } = DefaultDelayedStartupInMinutes;

        [XmlElement("RefreshIntervalInHours")]
        public int RefreshIntervalInHours { get; set; } = DefaultRefreshIntervalInHours;

        [XmlElement("MinimumRefreshIntervalInHours")]
        public int MinimumRefreshIntervalInHours { get; set; } = DefaultMinimumRefreshIntervalInHours;

        [XmlElement("MaximumRefreshIntervalInHours")]
        public int MaximumRefreshIntervalInHours { get; set; } = DefaultMaximumRefreshIntervalInHours;

        /// <summary>
        /// Given in milliseconds, so the default of 5000 is five seconds.
        /// </summary>
        [XmlElement("WaitMillisecondsAfterReconnect")]
        public int WaitMillisecondsAfterReconnect { get; set; } = DefaultWaitMilliseconds;

        [XmlElement("SoftFailureRetryCount")]
        public int SoftFailureRetryCount { get; set; } = DefaultSoftErrorRetryLimit;

        [XmlElement("HardFailureRetryCount")]
        public int HardFailureRetryCount { get; set; } = DefaultHardErrorRetryLimit;

        /// <summary>
        /// Virtual, so a derived policy can log its own values in place of these.
        /// </summary>
        public virtual void LogPolicyValues(ILogHelper logHelper)
        {
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }

            // The retry settings are not logged. The defaults give "DelayedStartupInMinutes: 0,
            // RefreshIntervalInHours: 24 (1-168)".
            logHelper.LogInfo($"DelayedStartupInMinutes: {DelayedStartupInMinutes}, RefreshIntervalInHours: {RefreshIntervalInHours} " +
                              $"({MinimumRefreshIntervalInHours}-{MaximumRefreshIntervalInHours})");
        }
    }
}
