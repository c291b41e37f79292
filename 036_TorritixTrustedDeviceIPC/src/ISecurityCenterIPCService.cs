using CoreWCF;
using Torritix.TrustedDevice.Common.DataObjects;
using System;

namespace Torritix.TrustedDevice.IPC
{
    /// <summary>
    /// A session is required because status callbacks go to the client channel bound to that
    /// session.
    /// </summary>
    [ServiceContract(
        SessionMode = SessionMode.Required,
        CallbackContract = typeof(ISecurityCenterIPCServiceCallback))]
    public interface ISecurityCenterIPCService
    {
        [OperationContract]
        EventLogCountResult GetEventLogCount();

        [OperationContract]
        BiosResult ProcessBios(ProcessBiosParameters args);

        [OperationContract]
        CaptureImageResult CaptureImage(CaptureImageParameters args);

        [OperationContract]
        TelemetryDataResult GetTelemetryData(TelemetryDataParameters args);

        [OperationContract]
        IpcStatusEventArgs PerformPrimaryAction(Guid pluginGuid);

        /// <summary>
        /// A client has to call this before it receives ReportStatus callbacks, otherwise messages
        /// may only be queued up to the queue limit.
        /// </summary>
        [OperationContract]
        bool RegisterForStatusNotification();

        [OperationContract]
        IpcStatusEventArgs GetLastStatus(Guid pluginGuid);

        /// <summary>
        /// Nullable so that null can stand for an unknown state, separate from not completed.
        /// </summary>
        [OperationContract]
        bool? IsPrimaryActionCompleted(Guid pluginGuid);

        [OperationContract]
        void ResendQueuedNotifications(Guid pluginGuid);

        [OperationContract]
        PlatinumConfiguration GetPlatinumConfiguration();
    }

    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface ISecurityCenterIPCServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void ReportStatus(Guid pluginGuid, IpcStatusEventArgs ipcStatus);
    }
}
