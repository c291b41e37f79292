/*
 * Wraps one module state enum, read and written under the JSON key Status.
 */
using LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;
using Newtonsoft.Json;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Models
{
    public class FrontendStateHalModel
    {
        [JsonProperty("Status")]
        public ModuleStateHalTypeEnum State { get; set; }
    }
}
