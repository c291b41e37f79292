/*
 * Maps one access point entry from scan JSON. It holds the auth mode, frequency, quality percent,
 * signal, RSN version, MAC and SSID, plus string arrays for auth types, capabilities, and group,
 * group management and pairwise ciphers.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    public class WirelessLanAccesspointInformationModel
    {
        [JsonProperty("AuthMode")]
        public WirelessLanAuthenticationmodeEnum AuthenticationMode { get; set; }

        [JsonProperty("Frequency")]
        public int Frequency { get; set; }

        /// <summary>
        /// The JSON key "Quality" fills QualityPercent.
        /// </summary>
        [JsonProperty("Quality")]
        public int QualityPercent { get; set; }

        [JsonProperty("Signal")]
        public int Signal { get; set; }

        [JsonProperty("RSN_Version")]
        public string? RSNVersion { get; set; }

        [JsonProperty("MAC")]
        public string? MAC { get; set; }

        [JsonProperty("SSID")]
        public string? SSID { get; set; }

        /// <summary>
        /// The short key "Auth" fills this string array, separate from the enum read from
        /// "AuthMode".
        /// </summary>
        [JsonProperty("Auth")]
        public string[]? Authenticationtypes { get; set; }

        [JsonProperty("Capabilities")]
        public string[]? Capabilities { get; set; }

        [JsonProperty("GroupCipher")]
        public string[]? GroupCipher { get; set; }
        
        [JsonProperty("GroupMgmtCipher")]
        public string[]? GroupMgmtCipher { get; set; }

        [JsonProperty("PairCipher")]
        public string[]? PairCipher { get; set; }
    }
}
