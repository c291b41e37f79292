using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    /// <summary>
    /// Modell des Ergebnisses über Informationen der Verbindung zu einem WLAN-Netzwerk (Accesspoint)
    /// </summary>
    public class WirelessLanConnectionstateModel
    {
        /// <summary>
        /// die MAC Adresse des verwendeten Adapters 
        /// </summary>
        [JsonProperty("address")]
        public string? AdapterMacAddress { get; set; }

        /// <summary>
        /// die MAC Adresse des verbundenen Accesspoints 
        /// </summary>
        [JsonProperty("bssid")]
        public string? AccesspointMacAddress { get; set; }

        /// <summary>
        /// die Frequenz, auf der der Adapter sendet und empfängt des verbundenen Accesspoints 
        /// </summary>
        [JsonProperty("freq")]
        public int Frequency { get; set; }

        /// <summary>
        /// die Verschlüsslung der Kommunikation (Pre Shared Key)
        /// </summary>
        [JsonProperty("group_cipher")]
        public string? GroupCipher { get; set; }

        /// <summary>
        /// die Id (ist nur intern bekannt)
        /// </summary>
        [JsonProperty("id")]
        public string? Id { get; set; }

        /// <summary>
        /// Hinweis ob das WLAN die neustes IEEE 802.11ac nutzt 
        /// </summary>
        [JsonProperty("ieee80211ac")]
        public string? Ieee80211ac { get; set; }

        /// <summary>
        /// die zugewiesene IP-Adresse durch den Accesspoint (DHCP)
        /// </summary>
        [JsonProperty("ip_address")]
        public string? IPAddress { get; set; }

        /// <summary>
        /// die Schlüsselverwaltung zur Herstellung der Authentifikation
        /// </summary>
        [JsonProperty("key_mgmt")]
        public string? KeyManagement { get; set; }

        /// <summary>
        /// der Mode, ob im Station Mode verbunden ist
        /// </summary>
        [JsonProperty("mode")]
        public string? OperationMode { get; set; }

        /// <summary>
        /// zusätzliche Verschlüsselung
        /// </summary>
        [JsonProperty("pairwise_cipher")]
        public string? PairwiseCipher { get; set; }

        /// <summary>
        /// die SSID des verbundenen Accesspoints
        /// </summary>
        [JsonProperty("ssid")]
        public string? Ssid { get; set; }

        /// <summary>
        /// eindeutige Daten der Adapterhardware
        /// </summary>
        [JsonProperty("uuid")]
        public string? Uuid { get; set; }
        
        /// <summary>
        /// die WLAN-Generation (z.B. 802.11n)
        /// </summary>
        [JsonProperty("wifi_generation")]
        public string? WifiGeneration { get; set; }
        
        /// <summary>
        /// der WLAN-Zustand der Authentifizierung/Verschlüsselung
        /// </summary>
        [JsonProperty("wpa_state")]
        public string? WpaState { get; set; }

        /// <summary>
        /// die Sendegeschwindigkeit in MBit/s
        /// </summary>
        [JsonProperty("tx_bitrate")]
        public double SendBitrate { get; set; }

        /// <summary>
        /// die Empfangsgeschwindigkeit in MBit/s
        /// </summary>
        [JsonProperty("rx_bitrate")]
        public double ReceiveBitrate { get; set; }

        /// <summary>
        /// die Qualität (Link Qualität) der Verbindung zum Accesspoint (in %)
        /// </summary>
        [JsonProperty("quality")]
        public int ConnectionQuality { get; set; }

        /// <summary>
        /// die Stärke (Level) der Verbindung (in dB m)
        /// </summary>
        [JsonProperty("signal")]
        public int SignalStrength { get; set; }
    }
}
