/*
 * Carries the controller's display type and its bus count as read from JSON; neither key is
 * required, so a missing one stays zero.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class ControllerInfoHalModel
{
    [JsonProperty("DisplayTyp")]
    public DisplayHalTypeEnum DisplayType { get; set; }
    
    [JsonProperty("Anzahl_Busse")]
    public int BusMaxCount { get; set; }
}
