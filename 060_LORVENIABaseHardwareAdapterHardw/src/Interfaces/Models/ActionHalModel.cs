/*
 * Describes one timed action on a port, addressed by bus, device and port number, with each
 * property bound to a fixed JSON key. Every property is JsonRequired, so Newtonsoft.Json rejects
 * JSON input that lacks any of these keys.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class ActionHalModel
{
    [JsonRequired]
    [JsonProperty("iBusAdr")]
    public int BusAddress { get; set; }
    
    [JsonRequired]
    [JsonProperty("iDeviceAdr")]
    public int DeviceAddress { get; set; }
    
    [JsonRequired]
    [JsonProperty("iPortNr")]
    public int PortNumber { get; set; }
    
    /// <summary>
    /// in [ms]
    /// </summary>
    [JsonRequired]
    [JsonProperty("iDauer")]
    public int Action { get; set; }
    
    [JsonRequired]
    [JsonProperty("iAktionsTyp")]
    public ActionHalTypeEnum ActionType { get; set; }
    
    /// <summary>
    /// Throws ArgumentOutOfRangeException for a negative bus, device or port number, but clamps a
    /// negative action value to zero. For example, Create(1, 2, 3, -50, t) gives Action 0, while
    /// Create(1, -1, 3, 50, t) throws. The action type is not checked.
    /// </summary>
    public static ActionHalModel Create(
        int busAddress, 
        int deviceAddress,
        int portNumber,
        int action,
        ActionHalTypeEnum actionHalType)
    {
        if (busAddress < 0) throw new ArgumentOutOfRangeException(nameof(busAddress));
        if (deviceAddress < 0) throw new ArgumentOutOfRangeException(nameof(deviceAddress));
        if (portNumber < 0) throw new ArgumentOutOfRangeException(nameof(portNumber));

        return new ActionHalModel()
        {
            BusAddress = busAddress,
            DeviceAddress = deviceAddress,
            PortNumber = portNumber,
            ActionType = actionHalType,
            Action = action < 0 ? 0 : action
        };
    }
}
