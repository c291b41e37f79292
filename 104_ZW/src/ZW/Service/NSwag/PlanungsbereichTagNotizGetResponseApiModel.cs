using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des PlanungsbereichTagNotizGetResponseApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class PlanungsbereichTagNotizGetResponseApiModel 
    {
        /// <summary>
        /// Zusammenfassung des Tagesnotiz.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Tagesnotiz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PlanungsbereichTagNotizApiModel Tagesnotiz { get; set; }
        

    }
#pragma warning restore  
}
