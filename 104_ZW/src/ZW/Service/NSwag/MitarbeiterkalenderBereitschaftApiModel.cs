using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des MitarbeiterkalenderBereitschaftApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderBereitschaftApiModel 
    {
        /// <summary>
        /// Zusammenfassung des RefIdEintrag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdEintrag { get; set; }
        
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
        /// Zusammenfassung des BereitschaftmodellName.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BereitschaftmodellName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BereitschaftmodellName { get; set; }
        
        /// <summary>
        /// Zusammenfassung des BereitschaftmodellSymbol.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BereitschaftmodellSymbol", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BereitschaftmodellSymbol { get; set; }
        

    }
#pragma warning restore  
}
