/*
 * Holds a barcode mode, whose JSON key must be present, and an optional vendor id that may be
 * missing or null.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class BarcodeConfigurationHalModel
{
    [JsonRequired]
    [JsonProperty("Modus")]
    public BarcodeModeHalTypeEnum Mode {get; set;}
    
    [JsonProperty("VendorID")]
    public string VendorId { get; set; }
}
