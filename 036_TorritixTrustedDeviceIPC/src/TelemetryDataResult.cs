/*
 * Defines the telemetry enums and the result object that GetTelemetryData returns over IPC.
 */
using Torritix.TrustedDevice.Common.Enums;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.IPC
{
    /// <summary>
    /// No member has the value 1; members without EnumMember are aliases that share a marked
    /// member's value, so they travel on the wire under that member's name.
    /// </summary>
    [DataContract(Name = "TelemetryDataSource")]
    public enum TelemetryDataSource
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Bios = 2,
        [EnumMember]
        EndpointData = 3,

        // The names the IPC plug-in (095) uses
        None = Unknown,
        /// <summary>
        /// None and PluginDB both equal Unknown, so the value alone cannot tell them apart.
        /// </summary>
        PluginDB = Unknown,
        BIOS = Bios,
        Endpoint = EndpointData
    }

    [DataContract(Name = "TelemetryContentType")]
    public enum TelemetryContentType
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        Standard,
        [EnumMember]
        SecurityScore
    }

    [DataContract(Name = "TelemetryResultReturn")]
    public enum TelemetryResultReturn
    {
        /// <summary>
        /// Starting at 100 keeps these codes apart from BiosResultReturn's range of 0 to 13.
        /// </summary>
        [EnumMember]
        Success = 100,
        [EnumMember]
        FailedResult = 101,
        [EnumMember]
        UnknownError = 102,
        [EnumMember]
        InternalError = 103,
        [EnumMember]
        PluginUnavailable = 104,

        // The names the IPC plug-in (095) uses
        UnknownErrorOccurred = UnknownError,
        FailureToCommunicate = PluginUnavailable,
        TelemetryOpNotSupported = InternalError
    }

    [DataContract]
    public class TelemetryDataResult
    {
        [DataMember]
        public TelemetryDataSource DataSource { get; set; }

        [DataMember]
        public SecurityScoreComponent Component { get; set; }

        /// <summary>
        /// Because rows are typed as object, DataContractSerializer needs their concrete types
        /// registered as known types to send anything beyond primitives.
        /// </summary>
        [DataMember]
        public IEnumerable<object> Data { get; set; }

        [DataMember]
        public TelemetryResultReturn ReturnCode { get; set; }
    }
}
