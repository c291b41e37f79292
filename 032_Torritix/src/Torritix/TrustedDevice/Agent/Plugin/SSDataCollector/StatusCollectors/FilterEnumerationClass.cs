/*
 * Three filter enumeration classes, pinned to the numeric values 0, 1 and 2.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.StatusCollectors
{
    public enum FilterEnumerationClass
    {
        FilterFullInformation = 0,
        FilterAggregateBasicInformation = 1,
        FilterAggregateStandardInformation = 2
    }
}
