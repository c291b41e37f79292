using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des ZeiterfassungsgeraetEingabefeldwertModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ZeiterfassungsgeraetEingabefeldwertModel : DefaultModel
    {
        /// <summary>
        /// Zusammenfassung des RefIdZeiterfassungsgeraet.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdZeiterfassungsgeraet", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdZeiterfassungsgeraet { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdEingabefeld.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdEingabefeld", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdEingabefeld { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefNameEingabefeld.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefNameEingabefeld", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameEingabefeld { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdEingabefeldLookup.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdEingabefeldLookup", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdEingabefeldLookup { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; set; }
        

    }
#pragma warning restore  
}
