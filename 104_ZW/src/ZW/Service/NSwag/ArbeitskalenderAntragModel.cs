using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des ArbeitskalenderAntragModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ArbeitskalenderAntragModel 
    {
        /// <summary>
        /// Zusammenfassung des EintragArtId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EintragArtId", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid EintragArtId { get; set; }
        
        /// <summary>
        /// Zusammenfassung des MitarbeiterId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MitarbeiterId", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid MitarbeiterId { get; set; }
        
        /// <summary>
        /// Zusammenfassung des DatumVon.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DatumVon", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime DatumVon { get; set; }
        
        /// <summary>
        /// Zusammenfassung des DatumBis.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DatumBis", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime DatumBis { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Comment.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }
        

    }
#pragma warning restore  
}
