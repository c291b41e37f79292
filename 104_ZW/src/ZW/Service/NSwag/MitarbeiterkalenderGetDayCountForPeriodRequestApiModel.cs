using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des MitarbeiterkalenderGetDayCountForPeriodRequestApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderGetDayCountForPeriodRequestApiModel 
    {
        /// <summary>
        /// Zusammenfassung des RefIdMitarbeiter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
        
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
        
        /// <summary>
        /// Zusammenfassung des RefIdKalenderEintrag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
        
        /// <summary>
        /// Zusammenfassung des EintragType.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EintragType", Required = Newtonsoft.Json.Required.Always)]
        public KalenderEintragTypeApiEnum EintragType { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdFehlzeitArt.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdFehlzeitArt", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdFehlzeitArt { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdTagesmodell.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdTagesmodell", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdTagesmodell { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IsFehlzeitenVerplanen.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsFehlzeitenVerplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFehlzeitenVerplanen { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IsFreieTageVerplanen.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsFreieTageVerplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFreieTageVerplanen { get; set; }
        

    }
#pragma warning restore  
}
