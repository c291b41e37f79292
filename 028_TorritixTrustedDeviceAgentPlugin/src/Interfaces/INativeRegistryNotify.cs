using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Torritix.TrustedDevice.Common.Interfaces;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Interfaces
{
    /// <summary>
    /// interface for calls to native RegNotifyChangeKeyValue method
    /// </summary>
    public interface INativeRegistryNotify
    {
        /// <summary>
        /// RegNotifyChangeKeyValue interface matching native API
        /// </summary>
        int RegNotifyChangeKeyValue(IRegistryKey key, bool watchSubTree, REG_NOTIFY reg_notify, EventWaitHandle eventHandle, bool asynchronous);
    }
}
