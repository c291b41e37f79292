using System;
using System.Collections.Generic;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des PlanungsbereichTagNotizGetAllResponseApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class PlanungsbereichTagNotizGetAllResponseApiModel 
    {
        /// <summary>
        /// Zusammenfassung des RefIdPlanungsbereich.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdPlanungsbereich", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdPlanungsbereich { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Tagesnotizen.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Tagesnotizen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<PlanungsbereichTagNotizApiModel> Tagesnotizen { get; set; }
        

    }
#pragma warning restore  
}
