using Torritix.TrustedDevice.Common;
using wscapiimp;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses
{
    /// <summary>
    /// Gives the Security Center's product list (null when there is no Security Center).
    /// </summary>
    public interface IWscProductListFactory
    {
        IWSCProductList Create(ILogHelper logHelper);
    }
}
