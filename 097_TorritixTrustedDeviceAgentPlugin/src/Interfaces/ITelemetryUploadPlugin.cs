using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.Interfaces
{
    /// <summary>
    /// The telemetry upload plug-in as the telemetry consumer uses it.
    /// </summary>
    public interface ITelemetryUploadPlugin
    {
        bool InitializeTelemetryUploadProvider();

        bool IsTelemetryProviderReady();

        bool UploadTelemetryData(string tag, List<KeyValuePair<string, string>> complexData);
    }
}
