/*
 * Top-level module configuration: bus configurations are mandatory under Busse, while the barcode
 * and frontend sections may be absent.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class ModuleConfigurationHalModel
    {
        [JsonRequired]
        [JsonProperty("Busse")]
        public BusConfigurationHalModel[] BusConfigurations { get; set; }

        [JsonProperty("Barcode")]
        public BarcodeConfigurationHalModel BarcodeConfiguration { get; set; }

        [JsonProperty("Frontend")]
        public FrontendConfigurationHalModel FrontendConfiguration { get; set; }

        /// <summary>
        /// JsonIgnore keeps this out of JSON in both directions, so it stays null after
        /// deserialization unless assigned in code.
        /// </summary>
        [JsonIgnore]
        public HardwareKonfigurationModel FingerprintConfiguration { get; set; }
    }
}
