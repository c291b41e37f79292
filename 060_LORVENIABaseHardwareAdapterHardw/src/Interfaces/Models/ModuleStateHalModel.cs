/*
 * Uses the same Busse, Barcode and Frontend keys as ModuleConfigurationHalModel but requires none,
 * so missing sections deserialize as null.
 */
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class ModuleStateHalModel
    {
        [JsonProperty("Busse")]
        public BusStateHalModel[] BusStates { get; set; }

        [JsonProperty("Barcode")]
        public BarcodeStateHalModel BarcodeState { get; set; }

        [JsonProperty("Frontend")]
        public FrontendStateHalModel FrontendState { get; set; }
    }
}
