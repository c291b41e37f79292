using System.Globalization;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// Where the operating system is set to be.
    /// </summary>
    public interface IEndpointGeoLocation
    {
        string OperatingSystemGeoLocation();
    }
}

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// The region the operating system is set to (two-letter ISO code, e.g. "US").
    /// </summary>
    public class EndpointGeoLocation : Interfaces.IEndpointGeoLocation
    {
        public string OperatingSystemGeoLocation()
        {
            return RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }
    }
}
