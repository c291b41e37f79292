/*
 * Holds a bus address and the array of devices reported on it; neither key is required.
 */
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class BusInfoHalModel
{
    [JsonProperty("iBusAdr")]
    public int Address { get; set; }
    
    [JsonProperty("Devices")]
    public DeviceInfoHalModel[] Devices { get; set; }
}
