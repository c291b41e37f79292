using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// State of the telemetry (Platinum) configuration, as the console asks for it over IPC.
    /// </summary>
    [DataContract]
    public class PlatinumConfiguration
    {
        [DataMember]
        public bool Initialized { get; set; }
    }

    /// <summary>
    /// The same configuration under the name the IPC contract, its server (095) and the telemetry consumer
    /// (096) use.
    /// </summary>
    [DataContract]
    public class TelemetryConfiguration : PlatinumConfiguration
    {
    }
}
