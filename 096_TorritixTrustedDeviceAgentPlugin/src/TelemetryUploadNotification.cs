using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryConsumer
{
    /// <summary>
    /// What the consumer reports (as the primary action's status) about one telemetry upload.
    /// </summary>
    public class TelemetryUploadNotification
    {
        public string ProviderName { get; set; }

        public List<KeyValuePair<string, string>> Data { get; set; }

        public bool Success { get; set; }
    }
}
