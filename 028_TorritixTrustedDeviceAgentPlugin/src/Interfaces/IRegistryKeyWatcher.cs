using System;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Interfaces
{
    /// <summary>
    /// Watcher object that can handle updating to a registry keys for hives
    /// </summary>
    public interface IRegistryKeyWatcher : IDisposable
    {
        /// <summary>
        /// Fire on registry update
        /// </summary>
        event EventHandler<RegistryKeyUpdatedEventArgs> RegKeyUpdated;

        /// <summary>
        /// Start watchers.
        /// </summary>
        void Start();
        /// <summary>
        /// Stop watchers
        /// </summary>
        void Stop();
    }
}
