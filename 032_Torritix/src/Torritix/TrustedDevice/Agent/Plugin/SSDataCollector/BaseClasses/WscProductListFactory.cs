/*
 * Creates the Security Center product list COM object from a fixed CLSID. If activation throws
 * COMException or PlatformNotSupportedException, it logs a warning and returns null, which
 * GetStatusFromSecurityCenter turns into an empty result with false.
 */
using System;
using System.Runtime.InteropServices;
using Torritix.TrustedDevice.Common;
using wscapiimp;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses
{
    public class WscProductListFactory : IWscProductListFactory
    {
        public IWSCProductList Create(ILogHelper logHelper)
        {
            IWSCProductList wscProductList = null;
            try
            {
                Guid clsid = new Guid("17072F7B-9ABE-4A74-A261-1EB76B55107A");
                wscProductList = (WSCProductList)Activator.CreateInstance(Marshal.GetTypeFromCLSID(clsid));
            }
            catch (Exception wscException) when (wscException is COMException || wscException is PlatformNotSupportedException)
            {
                logHelper?.LogWarning("This machine does not support COM so data collection will be limited error = " + wscException.Message);
            }

            return wscProductList;
        }
    }
}
