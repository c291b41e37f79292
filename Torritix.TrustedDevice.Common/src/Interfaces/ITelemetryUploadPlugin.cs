using System.Collections.Generic;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// The telemetry upload plug-in (097) as the telemetry consumer (096) uses it.
    /// </summary>
    public interface ITelemetryUploadPlugin
    {
        bool InitializeTelemetryUploadProvider();

        bool IsTelemetryProviderReady();

        bool UploadTelemetryData(string tag, List<KeyValuePair<string, string>> complexData);
    }
}
