/*
 * Holds one attribute name that PldmStateCollector uses to narrow its reads.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture
{
    public class PldmSupportedAttribute
    {
        public string Name { get; set; }
    }
}
