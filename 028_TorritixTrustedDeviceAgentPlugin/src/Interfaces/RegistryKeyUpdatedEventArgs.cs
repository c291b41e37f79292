using System;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Interfaces
{
    /// <summary>
    /// event arguments for updating Registry Key
    /// </summary>
    public class RegistryKeyUpdatedEventArgs : EventArgs
    {
    }
}
