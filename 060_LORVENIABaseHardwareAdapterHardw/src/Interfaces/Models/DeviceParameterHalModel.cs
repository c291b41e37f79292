/*
 * Carries a parameter list for one device, addressed by bus and device address; each of the four
 * properties is JsonRequired, so JSON missing any of them fails to deserialize.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class DeviceParameterHalModel : KonfigurationModel
    {
        [JsonRequired]
        [JsonProperty("SystemKey")]
        public string SystemKey { get; set; }

        /// <summary>
        /// Read and written under the key ParameterList, not Parameters.
        /// </summary>
        [JsonRequired]
        [JsonProperty("ParameterList")]
        public string[] Parameters { get; set; }

        [JsonRequired]
        [JsonProperty("iBusAdr")]
        public int BusAddress { get; set; }

        [JsonRequired]
        [JsonProperty("iDeviceAdr")]
        public int DeviceAddress { get; set; }
    }
}
