using System;
using System.Collections.Generic;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des AntragValidationResultModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AntragValidationResultModel 
    {
        /// <summary>
        /// Zusammenfassung des IsValid.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsValid", Required = Newtonsoft.Json.Required.Always)]
        public bool IsValid { get; set; }
        
        /// <summary>
        /// Zusammenfassung des AntragtypName.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AntragtypName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntragtypName { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Description.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Error.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Error", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Error { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Params.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Params", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, string> Params { get; set; }
        
        /// <summary>
        /// Zusammenfassung des PersonToken.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PersonToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PersonToken { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Datum.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Datum", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Datum { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IsForCurrentMitarbeiter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsForCurrentMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public bool IsForCurrentMitarbeiter { get; set; }
        

    }
#pragma warning restore  
}
