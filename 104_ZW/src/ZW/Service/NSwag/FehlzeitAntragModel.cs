using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des FehlzeitAntragModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class FehlzeitAntragModel : ArbeitskalenderAntragModel
    {
        /// <summary>
        /// Zusammenfassung des UrlaubAnpruchUeberschreitenErlaubt.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("UrlaubAnpruchUeberschreitenErlaubt", Required = Newtonsoft.Json.Required.Always)]
        public bool UrlaubAnpruchUeberschreitenErlaubt { get; set; }
        
        /// <summary>
        /// Zusammenfassung des VertreterId.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("VertreterId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? VertreterId { get; set; }
        

    }
#pragma warning restore  
}
