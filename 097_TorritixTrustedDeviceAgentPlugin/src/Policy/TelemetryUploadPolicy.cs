using System;
using System.Xml.Serialization;
using Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.Interfaces;
using JetBrains.Annotations;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.Policy
{
    /// <summary>
    /// Defines the Telemetry Upload's Policy.
    /// </summary>
    [PublicAPI]
    [Serializable]
    [XmlRoot(nameof(TelemetryUploadPolicy))]
    public class TelemetryUploadPolicy : ITelemetryUploadPolicy
    {
        /// <summary>
        /// 7 days × 24 hours × 60 minutes = 10,080 minutes.
        /// </summary>
        public const int DefaultRefreshIntervalInMinutes = 7 * 24 * 60;// 7 Days in minutes

        public const string PolicyName = nameof(TelemetryUploadPolicy);

        /// <summary>
        /// Policy to refresh the status update interval
        /// </summary>
        [XmlElement(nameof(RefreshIntervalInMinutes))]
        public int RefreshIntervalInMinutes { get; set; } = DefaultRefreshIntervalInMinutes;
    }
}
