/*
 * Newtonsoft.Json model that reports whether a firmware update is available. It holds two boolean
 * flags that the JSON must always contain, and five optional strings for an error message, the
 * current and server versions, the update feed and the target platform.
 */
namespace ZK.Service.NSwag
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class TuercontrollerFirmwareUpdateAvailableModel 
    {
        /// <summary>
        /// With Required.Always, a payload that lacks IsSuccess or carries null for it fails to
        /// deserialize instead of silently reading false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("IsSuccess", Required = global::Newtonsoft.Json.Required.Always)]
        public bool IsSuccess { get; set; }
    
        /// <summary>
        /// These strings are not required and are omitted from serialized JSON when null, so each
        /// may come back null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ErrorMsg", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ErrorMsg { get; set; }
    
        [global::Newtonsoft.Json.JsonProperty("CurrentVersion", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CurrentVersion { get; set; }
    
        [global::Newtonsoft.Json.JsonProperty("ServerVersion", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServerVersion { get; set; }
    
        [global::Newtonsoft.Json.JsonProperty("FirmwareUpdateFeed", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FirmwareUpdateFeed { get; set; }
    
        [global::Newtonsoft.Json.JsonProperty("FirmwareTargetPlatform", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FirmwareTargetPlatform { get; set; }
    
        /// <summary>
        /// This flag is Required.Always as well. The model sets no relation between it, IsSuccess
        /// and the version strings, so each must be read on its own.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("IsNewVersionAvailable", Required = global::Newtonsoft.Json.Required.Always)]
        public bool IsNewVersionAvailable { get; set; }
    

    }

}
