/*
 * Pairs the plugin's own reported ManagerState with the controller's state at the moment
 * StateChanged is raised, so handlers get both without reading the controller.
 */
using Torritix.TrustedDevice.Common.Enums;
using System;

namespace Torritix.TrustedDevice.Agent.Plugin.TDPM.Interfaces
{
    public class PluginStateChangeEventArgs: EventArgs
    {
        public ManagerState CurrentState { get; }

        public TdpmPluginControllerState State { get; }

        public PluginStateChangeEventArgs(ManagerState currentState, TdpmPluginControllerState state)
        {
            CurrentState = currentState;
            State = state;
        }
    }
}
