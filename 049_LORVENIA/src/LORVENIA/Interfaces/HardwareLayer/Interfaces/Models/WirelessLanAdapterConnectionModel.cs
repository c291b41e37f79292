using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models
{
    /// <summary>
    /// Modell des Ergebnisses über die Information welches WLAN Netzwerk der Adapter verbunden ist
    /// </summary>
    public class WirelessLanAdapterConnectionModel
    {
        ///<summary>
        /// das Netzwerksockets
        /// </summary>
        [JsonProperty("Adapter")]
        public string? AdapterInterface { get; set; }

        /// <summary>
        /// der Verbindungsstatus
        /// </summary>
        [JsonProperty("Status")]
        public WirelessLanConnectionstateModel? ConnectionState { get; set; }
    }
}
