using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des MitarbeiterkalenderGetDayCountForPeriodResponseApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderGetDayCountForPeriodResponseApiModel 
    {
        /// <summary>
        /// Zusammenfassung des Days.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Days", Required = Newtonsoft.Json.Required.Always)]
        public int Days { get; set; }
        

    }
#pragma warning restore  
}
