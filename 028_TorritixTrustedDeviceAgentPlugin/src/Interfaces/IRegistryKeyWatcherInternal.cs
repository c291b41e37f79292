using System;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Interfaces
{
    /// <summary>
    /// Allow for exchanging the backend of the watcher for better unit testing
    /// </summary>
    public interface IPolicyWatcherInternal
    {
        /// <summary>
        /// Run the watcher on the appropriate thread
        /// </summary>
        void RunOnThread(Action a);
    }

    /// <summary>
    /// Flags for RegNotifyChangeKeyValue method
    /// </summary>
    [Flags]
    public enum REG_NOTIFY : uint
    {
        /// <summary>
        /// Values match the native notify filter flags and may be combined; THREAD_AGNOSTIC keeps
        /// the registration from being bound to the calling thread.
        /// </summary>
        CHANGE_NAME = 0x00000001,
        CHANGE_ATTRIBUTES = 0x00000002,
        CHANGE_LAST_SET = 0x00000004,
        CHANGE_SECURITY = 0x00000008,
        THREAD_AGNOSTIC = 0x10000000,
    }
}
