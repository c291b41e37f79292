/*
 * Declares a duplex WCF contract for event-log counts, BIOS processing, image capture, telemetry
 * and per-plugin primary actions, plus a task-returning mirror of the same operations. The service
 * pushes status back through the callback contract's ReportStatus, keyed by plugin GUID.
 */
using System.ServiceModel;
using Torritix.TrustedDevice.Common.DataObjects;
using System;
using System.Threading.Tasks;

namespace Torritix.TrustedDevice.IPC
{
    /// <summary>
    /// WCF needs a session for a duplex contract, so SessionMode.Required goes with
    /// CallbackContract, and the callback channel lasts as long as that session.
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

        [OperationContract]
        bool RegisterForStatusNotification();

        [OperationContract]
        IpcStatusEventArgs GetLastStatus(Guid pluginGuid);

        /// <summary>
        /// The nullable bool lets the reply carry a third state besides true and false.
        /// </summary>
        [OperationContract]
        bool? IsPrimaryActionCompleted(Guid pluginGuid);

        [OperationContract]
        void ResendQueuedNotifications(Guid pluginGuid);

        [OperationContract]
        TelemetryConfiguration GetTelemetryConfiguration();
    }

    /// <summary>
    /// The same operations for JSON-RPC proxies (client 100), which must return tasks.
    /// </summary>
    public interface ISecurityCenterIPCServiceAsync
    {
        /// <summary>
        /// Each method matches the synchronous contract one to one: results are wrapped in Task,
        /// and void becomes a plain Task.
        /// </summary>
        Task<EventLogCountResult> GetEventLogCount();
        Task<BiosResult> ProcessBios(ProcessBiosParameters args);
        Task<CaptureImageResult> CaptureImage(CaptureImageParameters args);
        Task<TelemetryDataResult> GetTelemetryData(TelemetryDataParameters args);
        Task<IpcStatusEventArgs> PerformPrimaryAction(Guid pluginGuid);
        Task<bool> RegisterForStatusNotification();
        Task<IpcStatusEventArgs> GetLastStatus(Guid pluginGuid);
        Task<bool?> IsPrimaryActionCompleted(Guid pluginGuid);
        Task ResendQueuedNotifications(Guid pluginGuid);
        Task<TelemetryConfiguration> GetTelemetryConfiguration();
    }

    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface ISecurityCenterIPCServiceCallback
    {
        /// <summary>
        /// Because the operation is one-way, the service sends the status without waiting for the
        /// client to handle it, and a one-way operation must return void.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ReportStatus(Guid pluginGuid, IpcStatusEventArgs ipcStatus);
    }
}
