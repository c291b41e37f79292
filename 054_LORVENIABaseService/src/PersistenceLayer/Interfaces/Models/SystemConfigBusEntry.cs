/*
 * One bus entry of the system config JSON: Newtonsoft maps BusId and Protokoll, which must be
 * present, plus the optional RTSenable and Baudrate onto these properties.
 */
using Newtonsoft.Json;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
    public class SystemConfigBusEntry
    {
        [JsonRequired]
        [JsonProperty("BusId")]
        public int BusAddress { get; set; }

        [JsonRequired]
        [JsonProperty("Protokoll")]
        public string Protocol { get; set; }

        [JsonProperty("RTSenable")]
        public int? EnabledRts { get; set; }

        [JsonProperty("Baudrate")]
        public int? Baud { get; set; }
    }
}
