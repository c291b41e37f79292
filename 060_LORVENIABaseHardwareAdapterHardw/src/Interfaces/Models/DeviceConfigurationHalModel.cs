/*
 * Configures one device by its address. Only Address is written to JSON, because Name and IsReader
 * are JsonIgnore and exist only in memory.
 */
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class DeviceConfigurationHalModel
{
    [JsonRequired]
    [JsonProperty("Addresse")]
    public int Address { get; set; }
    
    [JsonIgnore]
    public string Name { get; set; }
    
    [JsonIgnore]
    public bool IsReader { get; set; }

    /// <summary>
    /// IsReader defaults to false; the name and the flag are lost on a JSON round trip.
    /// </summary>
    public static DeviceConfigurationHalModel Create(int moduleAddress, string moduleName, bool isReader = false)
    {
        return new DeviceConfigurationHalModel()
        {
            Address = moduleAddress,
            Name = moduleName,
            IsReader = isReader
        };
    }
}
