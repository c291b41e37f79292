using System;
using System.Net;
using System.Threading;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// The action a plug-in performs on request of the console ("Refresh"), with the status reports of it.
    /// </summary>
    public interface IPrimaryAction
    {
        string Description { get; }

        AutoResetEvent PerformActionEvent { get; }

        int MaxIpcStatusQueueSize { get; set; }

        void PerformPrimaryAction(out PrimaryActionStatus primaryActionStatus);

        void PrimaryActionCompleted(out PrimaryActionStatus primaryActionStatus);

        PrimaryActionWaitStatus WaitForPrimaryActionToComplete(int timeoutInMilliseconds = Timeout.Infinite);

        bool? IsPrimaryActionCompleted();

        PrimaryActionStatus GetStatus();

        void ReportStatus(PrimaryActionStatusType primaryActionStatusType, string message, string jsonData = null, bool suppressDuplicates = true);

        void LogAndReportError(string errorMsg);

        void LogAndReportException(string errorMsg, Exception ex);

        void ResendQueuedNotifications();
    }

    /// <summary>
    /// A primary action that runs again when the network comes back after a failure.
    /// </summary>
    public interface IPrimaryActionNetworkRetry : IPrimaryAction
    {
        void HandleNetworkRetry(WebException webException = null);

        void UpdatePolicy(INetworkRetryPolicy policy);
    }

    /// <summary>
    /// A primary action that calls a server with the device's registration (bearer token, device and tenant).
    /// </summary>
    public interface IPrimaryActionDeviceRegistration : IPrimaryActionNetworkRetry
    {
        DeviceRegistrationData DeviceRegistrationData { get; }

        bool PerformDeviceRegistrationAction(IDeviceRegistrationRestProvider deviceRegistrationRestProvider, object[] parameters,
            bool registerAgain = false, DeviceValidations deviceValidationFlags = DeviceValidations.None);
    }

    /// <summary>
    /// Where a primary action sends its status reports (the IPC plug-in).
    /// </summary>
    public interface IPrimaryActionCallback
    {
        void ReportStatus(Guid pluginGuid, PrimaryActionStatus primaryActionStatus);
    }
}
