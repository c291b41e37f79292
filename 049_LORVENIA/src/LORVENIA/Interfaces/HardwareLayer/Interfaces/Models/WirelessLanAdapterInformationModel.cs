using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    /// <summary>
    /// Modell des Ergebnisses über Informationen des WLAN-Adapters
    /// </summary>
    public class WirelessLanAdapterInformationModel
    {
        /// <summary>
        /// das Netzwerksockets
        /// </summary>
        [JsonProperty("Adapter")]
        public string? AdapterInterface { get; set; }

        /// <summary>
        /// die physische Schnittstelle (bei uns usb0, u0)
        /// </summary>
        [JsonProperty("Hardware")]
        public string? PhysicalInterface { get; set; }

        /// <summary>
        /// der unterstützte Authentifizierungsmodus
        /// </summary>
        [JsonProperty("AuthMode")]
        public WirelessLanAuthenticationmodeEnum SupportedAuthenticationMode { get; set; }

        /// <summary>
        /// die unterstützen Verschlüsselungen
        /// </summary>
        [JsonProperty("Ciphers")]
        public string[]? Ciphers { get; set; }

        /// <summary>
        /// die liste der unterstützen Frequenzen
        /// </summary>
        [JsonProperty("BandList")]
        public WirelessLanFrequencyBandModel[]? SupportedFrequencyBands { get; set; }
    }
}
