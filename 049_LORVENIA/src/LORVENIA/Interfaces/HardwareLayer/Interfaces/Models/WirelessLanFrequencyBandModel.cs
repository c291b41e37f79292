/*
 * Describes one supported frequency band: a band number from "Band", the base frequency enum from
 * "BaseFrequenz" and its channels from "ListChannel".
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    public class WirelessLanFrequencyBandModel
    {
        [JsonProperty("Band")]
        public int BandNumber { get; set; }

        [JsonProperty("BaseFrequenz")]
        public WirelessLanFrequencyBandEnum FrequencyBand { get; set; }

        [JsonProperty("ListChannel")]
        public WirelessLanChannelModel[]? Channels { get; set; }
    }
}
