/*
 * Pairs a barcode mode with a module state; neither key is required, so a missing one leaves that
 * enum at its zero value.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class BarcodeStateHalModel
{
    [JsonProperty("Modus")]
    public BarcodeModeHalTypeEnum Mode { get; set; }
    
    [JsonProperty("Status")]
    public ModuleStateHalTypeEnum State { get; set; }
}
