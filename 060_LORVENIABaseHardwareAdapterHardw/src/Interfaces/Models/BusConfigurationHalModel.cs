/*
 * Configures one bus for JSON exchange. The address and the device list are required keys, while
 * the protocol, baud rate, RTS, encryption and quality settings are nullable and may be left out.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class BusConfigurationHalModel
{
    [JsonRequired]
    [JsonProperty("Addresse")]
    public int Address { get; set; }
    
    /// <summary>
    /// StringEnumConverter reads and writes the protocol as its member name instead of a number;
    /// EncryptionMode has no converter and stays numeric.
    /// </summary>
    [JsonProperty("Protokoll")]
    [JsonConverter(typeof(StringEnumConverter))]
    public ReaderProtocolHalTypeEnum? Protocol { get; set; }
    
    [JsonProperty("Baudrate")]
    public int? Baud { get; set; }
    
    [JsonProperty("RTSenable")]
    public int? EnabledRts { get; set; }
    
    [JsonProperty("EncryptionMode")]
    public EncryptionHalTypeEnum? EncryptionMode { get; set; }
    
    [JsonProperty("EncryptionKey")]
    public string EncryptionKey { get; set; }
    
    [JsonProperty("QualityTime")]
    public int? QualitySensitivity { get; set; }
    
    [JsonRequired]
    [JsonProperty("Devices")]
    public List<DeviceConfigurationHalModel> Devices { get; set; }

    /// <summary>
    /// Starts with an empty device list instead of null, so devices can be added at once; every
    /// optional setting stays null.
    /// </summary>
    public static BusConfigurationHalModel Create(int busNo)
    {
        return new BusConfigurationHalModel()
        {
            Address = busNo,
            Devices = new List<DeviceConfigurationHalModel>()
        };
    }
}
