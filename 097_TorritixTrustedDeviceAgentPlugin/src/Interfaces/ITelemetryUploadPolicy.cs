using Torritix.TrustedDevice.PolicyManager.Interfaces;
using JetBrains.Annotations;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.Interfaces
{
    /// <summary>
    /// Describes the Policy interface for the Telemetry plugin.
    /// </summary>
    [PublicAPI]
    public interface ITelemetryUploadPolicy : IPolicyObject
    {
        /// <summary>
        /// Policy to refresh the status update interval
        /// </summary>
        int RefreshIntervalInMinutes { get; set; }
    }
}
