using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des PlanungsbereichTagNotizSetRequestApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class PlanungsbereichTagNotizSetRequestApiModel 
    {
        /// <summary>
        /// Zusammenfassung des Date.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Date { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdPlanungsbereich.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdPlanungsbereich", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdPlanungsbereich { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Comment.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }
        

    }
#pragma warning restore  
}
