/*
 * Pairs a bus address with a module state; both keys are optional, so missing ones deserialize to
 * zero values.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class BusStateHalModel
{
    [JsonProperty("Addresse")]
    public int Address { get; set; }
    
    [JsonProperty("Status")]
    public ModuleStateHalTypeEnum State { get; set; }
}
