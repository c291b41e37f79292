using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// The endpoint data plug-in (020): its telemetry rows for the console.
    /// </summary>
    public interface IEndpointDataPlugin : ITelemetryDataProvider
    {
    }

    /// <summary>
    /// The telemetry consumer plug-in (096).
    /// </summary>
    public interface ITelemetryConsumerPlugin
    {
        TelemetryConfiguration GetTelemetryConfiguration();
    }
}
