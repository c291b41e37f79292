/*
 * Newtonsoft.Json model for one entry in DORDALIXAusweisInfoImportResponseModel.Results, holding
 * four optional string fields.
 */
namespace ZK.Service.NSwag
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DORDALIXAusweisInfoImportResultModel 
    {
        /// <summary>
        /// Every field here uses Required.Default with NullValueHandling.Ignore. Any of them may be
        /// missing from the JSON; a null value is omitted when serializing and skipped when
        /// deserializing, which leaves the property null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Uid", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Uid { get; set; }
    
        /// <summary>
        /// The value is kept as a plain string, and this model does no hex parsing or validation.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("KeyIdHexString", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string KeyIdHexString { get; set; }
    
        [global::Newtonsoft.Json.JsonProperty("Status", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Status { get; set; }
    
        [global::Newtonsoft.Json.JsonProperty("Message", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message { get; set; }
    

    }

}
