using System;
using System.Threading;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Common.Enums;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// What other plug-ins, the primary actions (IPC) and the plug-in manager (TDPM) use of a trusted-device
    /// plug-in.
    /// </summary>
    public interface ITrustedDevicePluginBase
    {
        IAgent Agent { get; }

        ILogHelper LogHelper { get; }

        Guid PluginGuid { get; }

        CancellationTokenSource CancelTokenSource { get; }

        CancellationToken PluginShutdownCancelToken { get; }

        bool IsPluginStopped { get; }

        ManagerState Status { get; }

        IPrimaryAction PrimaryAction { get; }

        /// <summary>
        /// Milliseconds the plug-in manager (TDPM) waits for InitializePlugin and StopPlugin to report.
        /// </summary>
        int PluginStartTimeout { get; }

        int PluginStopTimeout { get; }

        void InitializePlugin();

        void StopPlugin();

        void SetTdpmRegistered();

        void SetCancellation();
    }
}
