// The client side of the trusted-device agent's IPC service (the console's service reference): the service and
// callback contracts and the data contracts that the local console exchanges with the agent.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Torritix.TrustedDevice.IPC.Service.Client.ServiceReference
{
    /// <summary>
    /// Sessions are required because the ReportStatus callback reaches this client over its session
    /// channel.
    /// </summary>
    [ServiceContract(ConfigurationName = "ServiceReference.ISecurityCenterIPCService", CallbackContract = typeof(ISecurityCenterIPCServiceCallback), SessionMode = SessionMode.Required)]
    public interface ISecurityCenterIPCService
    {
        [OperationContract]
        EventLogCountResult GetEventLogCount();

        [OperationContract]
        CaptureImageResult CaptureImage(CaptureImageParameters args);

        [OperationContract]
        TelemetryDataResult GetTelemetryData(TelemetryDataParameters args);

        [OperationContract]
        IpcStatus PerformPrimaryAction(Guid pluginGuid);

        /// <summary>
        /// After this call, status notifications arrive through ReportStatus on this session's
        /// callback.
        /// </summary>
        [OperationContract]
        bool RegisterForStatusNotification();

        [OperationContract]
        IpcStatus GetLastStatus(Guid pluginGuid);

        [OperationContract]
        bool? IsPrimaryActionCompleted(Guid pluginGuid);

        [OperationContract]
        void ResendQueuedNotifications(Guid pluginGuid);

        /// <summary>
        /// The wire name is GetTelemetryConfiguration, so the differing client method name still
        /// maps to the agent's operation.
        /// </summary>
        [OperationContract(Name = "GetTelemetryConfiguration")]
        PlatinumConfiguration GetPlatinumConfiguration();
    }

    public interface ISecurityCenterIPCServiceCallback
    {
        /// <summary>
        /// One-way, so the agent does not wait for the console to handle the report.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ReportStatus(Guid pluginGuid, IpcStatus ipcStatus);
    }

    /// <summary>
    /// A status the agent reports for a plug-in's primary action.
    /// </summary>
    [DataContract(Name = "IpcStatus", Namespace = DataContracts.Namespace)]
    public class IpcStatus
    {
        [DataMember]
        public IpcStatusType MessageType { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public DateTime DateTimeReported { get; set; }

        [DataMember]
        public string JsonData { get; set; }

        [DataMember]
        public bool OriginalNotification { get; set; }
    }

    [DataContract(Name = "IpcStatusType", Namespace = DataContracts.Namespace)]
    public enum IpcStatusType
    {
        [EnumMember]
        Error,
        [EnumMember]
        Completed,
        [EnumMember]
        Message,
        [EnumMember]
        ResendComplete
    }

    [DataContract(Name = "EventLogCountResult", Namespace = DataContracts.Namespace)]
    public class EventLogCountResult
    {
        [DataMember]
        public int EventLogCount { get; set; }
    }

    [DataContract(Name = "CaptureImageParameters", Namespace = DataContracts.Namespace)]
    public class CaptureImageParameters
    {
        [DataMember]
        public int IndexOfImageToCapture { get; set; }
    }

    [DataContract(Name = "CaptureImageResult", Namespace = DataContracts.Namespace)]
    public class CaptureImageResult
    {
        [DataMember]
        public ImageCaptureReturns ReturnCode { get; set; }

        [DataMember]
        public string CapturedImageFilePath { get; set; }

        [DataMember]
        public bool CapturedImageIsNew { get; set; }

        [DataMember]
        public int IndexOfNextImageToCapture { get; set; }
    }

    [DataContract(Name = "ImageCaptureReturns", Namespace = DataContracts.Namespace)]
    public enum ImageCaptureReturns
    {
        [EnumMember]
        Success,
        [EnumMember]
        UserCancelled,
        [EnumMember]
        CommandFailed,
        /// <summary>
        /// Values are explicit from here on, continuing the implicit 0 to 2 of the members above.
        /// </summary>
        [EnumMember]
        ImageUnavailable = 3,
        [EnumMember]
        ImageReadError = 4,
        [EnumMember]
        ImageWriteError = 5,
        [EnumMember]
        ImageCapturePluginUnavailable = 6,
        [EnumMember]
        ImageCaptureInvalidParameter = 7,

        // as the image capture panel (021) names them
        ImageCaptureSucceeded = Success,
        /// <summary>
        /// The aliases carry no EnumMember, so they are outside the data contract and share the
        /// values of Success and CommandFailed.
        /// </summary>
        ImageCaptureFailed = CommandFailed
    }

    [DataContract(Name = "TelemetryDataParameters", Namespace = DataContracts.Namespace)]
    public class TelemetryDataParameters
    {
        [DataMember]
        public TelemetryContentType ContentType { get; set; }

        [DataMember]
        public int StartIndex { get; set; }

        [DataMember]
        public int ReturnNumberOfRows { get; set; }

        [DataMember]
        public TelemetryDataSource DataSource { get; set; }
    }

    [DataContract(Name = "TelemetryDataSource", Namespace = DataContracts.Namespace)]
    public enum TelemetryDataSource
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Log = 1,
        /// <summary>
        /// No member has the value 2.
        /// </summary>
        [EnumMember]
        ORTDS = 3,

        // the endpoint data (registry audit) as the endpoint panel (020) names it
        RegistryAudit = ORTDS
    }

    [DataContract(Name = "TelemetryContentType", Namespace = DataContracts.Namespace)]
    public enum TelemetryContentType
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        Content,

        // as the endpoint panel (020) names it
        Json = Content
    }

    [DataContract(Name = "TelemetryResultReturn", Namespace = DataContracts.Namespace)]
    public enum TelemetryResultReturn
    {
        /// <summary>
        /// Codes start at 100, so the default 0 of an unset ReturnCode is no member.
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
        PluginUnavailable = 104
    }

    [DataContract(Name = "TelemetryDataResult", Namespace = DataContracts.Namespace)]
    public class TelemetryDataResult
    {
        [DataMember]
        public TelemetryDataSource DataSource { get; set; }

        [DataMember]
        public object[] Data { get; set; }

        [DataMember]
        public TelemetryResultReturn ReturnCode { get; set; }
    }

    /// <summary>
    /// The telemetry (Platinum) settings of the agent, under the names of the agent's contract (036).
    /// </summary>
    [DataContract(Name = "TelemetryConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/Torritix.TrustedDevice.Common.DataObjects")]
    public class PlatinumConfiguration
    {
        /// <summary>
        /// The wire member "Initialized" is read into Enabled.
        /// </summary>
        [DataMember(Name = "Initialized")]
        public bool Enabled { get; set; }
    }

    internal static class DataContracts
    {
        /// <summary>
        /// All data contracts here except PlatinumConfiguration use this namespace. It must match
        /// the agent's side for messages to deserialize.
        /// </summary>
        internal const string Namespace = "http://schemas.datacontract.org/2004/07/Torritix.TrustedDevice.IPC";
    }
}
