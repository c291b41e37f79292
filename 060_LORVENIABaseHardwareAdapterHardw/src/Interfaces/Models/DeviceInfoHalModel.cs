/*
 * Describes one device as read from JSON, combining its address with type codes, a keyboard flag,
 * a software version string and a quality number. No key is required, so any missing one leaves
 * its property at zero, false or null.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class DeviceInfoHalModel
{
    [JsonProperty("iDeviceAdr")]
    public int Address { get; set; }
    
    [JsonProperty("iHW_Typ")]
    public DeviceHalTypeEnum Type { get; set; }
        
    [JsonProperty("iRFID")]
    public ReaderHalTypeEnum ReaderType { get; set; }
        
    [JsonProperty("iTastatur")]
    public bool HasKeyboard { get; set; }
    
    [JsonProperty("iIO_Box")]
    public IoBoxHalTypeEnum IoBoxType { get; set; }
    
    [JsonProperty("cSoftware_Version")]
    public string SoftwareVersion { get; set; }

    [JsonProperty("iQuality")] 
    public int Quality { get; set; }
}
