/*
 * Pairs a WLAN channel number with its frequency; the JSON key for the frequency is spelled
 * "Frequenz".
 */
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    public class WirelessLanChannelModel
    {
        [JsonProperty("ChannelNumber")]
        public int ChannelNumber { get; set; }

        [JsonProperty("Frequenz")]
        public int Frequency { get; set; }
    }
}
