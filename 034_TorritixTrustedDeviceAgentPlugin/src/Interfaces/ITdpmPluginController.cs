/*
 * Defines a controller that tracks one plugin by its guid. Callers find or set the plugin, start
 * and stop it with cancellable polling waits, and call NotifyStateChange when its status moves.
 * Events report discovery, state transitions, failure and stop detection.
 */
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using System;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.TDPM.Interfaces
{
    public interface ITdpmPluginController
    {
        bool InitializationAttempted { get; }

        event PluginEventHandler PluginDiscovered;

        event PluginStateChangeEventHandler StateChanged;

        event PluginEventHandler AgentStopDetected;

        event PluginEventHandler PluginFailed;

        string PluginGuid { get; }

        ITrustedDevicePluginBase Plugin { get; }

        bool IsOptional { get; }

        bool IsPresent { get; }

        ManagerState CurrentState { get; }

        TdpmPluginControllerState State { get; }

        ITrustedDevicePluginBase FindPlugin();

        void SetPlugin(ITrustedDevicePluginBase plugin);

        bool InitializePlugin(CancellationToken token);

        bool StopPlugin(CancellationToken token);

        void NotifyStateChange();
    }

    public delegate void PluginEventHandler(object sender, EventArgs args);
    public delegate void PluginStateChangeEventHandler(object sender, PluginStateChangeEventArgs args);

    /// <summary>
    /// Failed is sticky in the controller, because every status report received while Failed maps
    /// back to Failed. TimedOut makes StopPlugin skip the stop.
    /// </summary>
    public enum TdpmPluginControllerState
    {
        Initial,
        Initializing,
        Initialized,
        Stopping,
        Stopped,
        Failed,
        TimedOut
    }
}
