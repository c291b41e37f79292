using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;
using Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Interfaces;
using Microsoft.Win32.SafeHandles;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Implementations
{
    /// <summary>
    /// interface for calls to native RegNotifyChangeKeyValue method
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class NativeRegistryNotify : INativeRegistryNotify
    {
        /// <summary>
       /// RegNotifyChangeKeyValue method interface
       /// </summary>
        public int RegNotifyChangeKeyValue(IRegistryKey key, bool watchSubTree, REG_NOTIFY reg_notify, EventWaitHandle eventHandle, bool asynchronous)
        {
            // Handle and event are passed as safe handles so the marshaller holds them alive for
            // the duration of the native call.
            // Mono has no advapi32: its stand-in watches the files of Mono's registry.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return RegistryWatcher.RegistryChangeNotifier.RegNotifyChangeKeyValue(key.Name, watchSubTree, eventHandle);
            }

            return SafeNativeMethods.RegNotifyChangeKeyValue(key.Handle, watchSubTree, reg_notify, eventHandle.GetSafeWaitHandle(), asynchronous);
        }
    }
    
    /// <summary>
    /// Allow for wrapper around kernel level calls
    /// </summary>
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// API RegNotifyChangeKeyValue
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = false)]
        public static extern int RegNotifyChangeKeyValue([In] SafeRegistryHandle hKey, [In] bool watchSubtree, [In] REG_NOTIFY notifyFilter, [In] SafeWaitHandle eventHandle, [In] bool asynchronous);
    }
}
