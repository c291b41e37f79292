/*
 * Gives AntiVirusStatusData a field holding the Security Center product-list factory.
 */
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors
{
    public partial class AntiVirusStatusData
    {
        private readonly IWscProductListFactory _wscProductListFactory;
    }
}
