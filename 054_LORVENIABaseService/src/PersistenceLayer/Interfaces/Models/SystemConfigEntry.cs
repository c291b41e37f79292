/*
 * System config JSON as deserialized by Newtonsoft: the fingerprint sensor number, the wpa3enabled
 * flag read through a custom bool converter, and the array of bus entries under Protokolle.
 */
using RENBETIX.Core.Converters.Newtonsoft.Json;
using Newtonsoft.Json;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
    public class SystemConfigEntry
    {
        [JsonProperty("FingerprintSensor")]
        public int FingerprintSensorType { get; set; }

        [JsonProperty("wpa3enabled")]
        [JsonConverter(typeof(NewtonsoftBoolConverter))]
        public bool Wpa3Enabled { get; set; }

        [JsonProperty("Protokolle")]
        public SystemConfigBusEntry[] Protocols { get; set; }
    }
}
