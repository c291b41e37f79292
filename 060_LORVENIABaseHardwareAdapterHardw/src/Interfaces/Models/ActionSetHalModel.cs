/*
 * Groups several ActionHalModel entries into one object under a single required JSON array key.
 */
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models;

public class ActionSetHalModel
{
    [JsonRequired]
    [JsonProperty("Aktionen")]
    public ActionHalModel[] Actions { get; set; }
    
    /// <summary>
    /// Leaves Actions null, so the caller must assign an array before the instance is used.
    /// </summary>
    public static ActionSetHalModel Create()
    {
        return new ActionSetHalModel();
    }
    
    /// <summary>
    /// Stores the given array reference as is, without copying it or checking it for null.
    /// </summary>
    public static ActionSetHalModel Create(ActionHalModel[] actionHalModels)
    {
        return new ActionSetHalModel()
        {
            Actions = actionHalModels
        };
    }
}
