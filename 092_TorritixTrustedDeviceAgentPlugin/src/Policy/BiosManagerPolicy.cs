/*
 * XML-serializable policy for the BIOS manager, holding refresh timing and network retry settings.
 * Each property starts at its public default constant, so an element missing from the policy XML
 * keeps its default after deserialization.
 */
using System;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOS.Policy
{
    [Serializable]
    [XmlRoot("BiosManagerPolicy")]
    public class BiosManagerPolicy : INetworkRetryPolicy, IPolicyObject
    {
        public const string PolicyName = "BiosManagerPolicy";
        /// <summary>
        /// 1440 minutes is 24 hours, so by default a BIOS refresh runs once a day.
        /// </summary>
        public const int DefaultRefreshIntervalInMinutes = 1440;
        /// <summary>
        /// Zero means no startup delay by default.
        /// </summary>
        public const int DefaultDelayedStartupInMinutes = 0;
        public const bool DefaultRefreshConfig = true;
        /// <summary>
        /// 5000 ms gives a five-second wait after a reconnect.
        /// </summary>
        public const int DefaultWaitMilliseconds = 5000;
        /// <summary>
        /// By default, soft failures get three retries and hard failures one.
        /// </summary>
        public const int DefaultSoftErrorRetryLimit = 3;
        public const int DefaultHardErrorRetryLimit = 1;
        
        [XmlElement("BiosRefreshIntervalInMinutes")]
        public int BiosRefreshIntervalInMinutes { get; set; } = DefaultRefreshIntervalInMinutes;

        [XmlElement("DelayedStartupInMinutes")]
        public int DelayedStartupInMinutes { get; set; } = DefaultDelayedStartupInMinutes;

        [XmlElement("RefreshConfig")]
        public bool RefreshConfig { get; set; } = DefaultRefreshConfig;

        [XmlElement("WaitMillisecondsAfterReconnect")]
        public int WaitMillisecondsAfterReconnect { get; set; } = DefaultWaitMilliseconds;

        [XmlElement("SoftFailureRetryCount")]
        public int SoftFailureRetryCount { get; set; } = DefaultSoftErrorRetryLimit;

        [XmlElement("HardFailureRetryCount")]
        public int HardFailureRetryCount { get; set; } = DefaultHardErrorRetryLimit;

        /// <summary>
        /// Logs only the refresh interval and the startup delay; the retry and wait settings are
        /// not written out.
        /// </summary>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            if (logHelper == null)
            {
                throw new ArgumentNullException(nameof(logHelper));
            }

            logHelper.LogInfo($"BiosRefreshIntervalInMinutes: {BiosRefreshIntervalInMinutes}, DelayedStartupInMinutes: {DelayedStartupInMinutes}");
        }
    }
}
