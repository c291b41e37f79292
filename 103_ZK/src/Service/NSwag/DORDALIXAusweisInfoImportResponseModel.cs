/*
 * Newtonsoft.Json model for an import response: three counts that must always be present, plus an
 * optional collection of per-item DORDALIXAusweisInfoImportResultModel entries.
 */
namespace ZK.Service.NSwag
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DORDALIXAusweisInfoImportResponseModel 
    {
        /// <summary>
        /// Required.Always makes deserialization fail when this count, or either count below, is
        /// missing or null, rather than defaulting it to 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("ImportedCount", Required = global::Newtonsoft.Json.Required.Always)]
        public int ImportedCount { get; set; }
    
        [global::Newtonsoft.Json.JsonProperty("SkippedCount", Required = global::Newtonsoft.Json.Required.Always)]
        public int SkippedCount { get; set; }
    
        [global::Newtonsoft.Json.JsonProperty("FailedCount", Required = global::Newtonsoft.Json.Required.Always)]
        public int FailedCount { get; set; }
    
        /// <summary>
        /// May be absent, and a null collection is left out of the serialized JSON.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("Results", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.ICollection<DORDALIXAusweisInfoImportResultModel> Results { get; set; }
    

    }

}
