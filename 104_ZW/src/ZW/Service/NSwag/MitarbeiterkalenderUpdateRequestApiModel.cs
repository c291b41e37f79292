using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des MitarbeiterkalenderUpdateRequestApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderUpdateRequestApiModel 
    {
        /// <summary>
        /// Zusammenfassung des PersonToken.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PersonToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PersonToken { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdMitarbeiter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdMitarbeiter { get; set; }
        
        /// <summary>
        /// Zusammenfassung des From.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("From", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime From { get; set; }
        
        /// <summary>
        /// Zusammenfassung des To.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("To", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime To { get; set; }
        

    }
#pragma warning restore  
}
