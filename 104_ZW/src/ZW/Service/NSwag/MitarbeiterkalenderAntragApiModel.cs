using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des MitarbeiterkalenderAntragApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderAntragApiModel 
    {
        /// <summary>
        /// Zusammenfassung des WorkflowStatusEnum.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("WorkflowStatusEnum", Required = Newtonsoft.Json.Required.Always)]
        public WorkflowStatusApiEnum WorkflowStatusEnum { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Symbol.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Symbol", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Symbol { get; set; }
        
        /// <summary>
        /// Zusammenfassung des FarbeHintergrund.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("FarbeHintergrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FarbeHintergrund { get; set; }
        
        /// <summary>
        /// Zusammenfassung des NameEintragArt.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("NameEintragArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NameEintragArt { get; set; }
        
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
        /// Zusammenfassung des RefTokenAntrag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefTokenAntrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenAntrag { get; set; }
        
        /// <summary>
        /// Zusammenfassung des EintragType.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EintragType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EintragType { get; set; }
        

    }
#pragma warning restore  
}
