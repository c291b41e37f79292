/*
 * Telemetry operations the plugin calls: upload a tagged key/value event, send a one-time ping,
 * send a heartbeat.
 */
using Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.DataModel;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.Interfaces
{
    internal interface ITelemetryProvider
    {
        void UploadData(ComplexEvent complexEvent);

        void SendOneTimePing();

        void SendHeartBeatEvent();
    }
}
