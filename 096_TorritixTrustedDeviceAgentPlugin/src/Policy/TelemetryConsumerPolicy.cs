/*
 * Holds the telemetry consumer's two settings as an XML-serializable policy object and writes both
 * to the log on request. When XmlSerializer reads XML that lacks an element, that property keeps
 * its initial value: 0 for the startup delay, 100 for the queue size.
 */
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryConsumer.Policy
{
    [Serializable]
    [XmlRoot(PolicyName)]
    public class TelemetryConsumerPolicy : IPolicyObject
    {
        #region Public Constants
        public const string PolicyName = "TelemetryConsumerPolicy";
        public const int DefaultDelayedStartup = 0; // in minutes
        public const int DefaultIpcStatusQueueSize = 100;
        #endregion

        #region Public Policy Properties
        [XmlElement("DelayedStartupInMinutes")]
        public int DelayedStartupInMinutes { get; set; }
        [XmlElement("MaxIpcStatusQueueSize")]
        public int MaxIpcStatusQueueSize { get; set; } = DefaultIpcStatusQueueSize;
        #endregion

        public void LogPolicyValues(ILogHelper logHelper)
        {
            // Throws before logging, so a null helper never reaches LogInfo.
            ArgumentNullException.ThrowIfNull(logHelper, nameof(logHelper));

            logHelper.LogInfo($"DelayedStartupInMinutes: {this.DelayedStartupInMinutes}, MaxIpcStatusQueueSize: {this.MaxIpcStatusQueueSize}");
        }
    }
}
