/*
 * Holds the access points found by a scan, read from the "AP-List" JSON key; both the array and
 * its entries may be null.
 */
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    /// <summary>
    /// die gefundenen WLAN-Netzwerken (Accesspoints)
    /// </summary>
    public class WirelessLanScanSummaryModel
    {
        [JsonProperty("AP-List")]
        public WirelessLanAccesspointInformationModel?[]? AccessPoints { get; set; }
    }
}
