using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des MitarbeiterkalenderIntervalApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderIntervalApiModel 
    {
        /// <summary>
        /// Zusammenfassung des TagDate.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TagDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime TagDate { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdMitarbeiter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Always)]
        public IntervalTypeApiEnum Type { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdIntervall.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdIntervall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdIntervall { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdDienstEinteilung.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdDienstEinteilung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdDienstEinteilung { get; set; }
        
        /// <summary>
        /// Zusammenfassung des TimeFromInMin.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeFromInMin", Required = Newtonsoft.Json.Required.Always)]
        public int TimeFromInMin { get; set; }
        
        /// <summary>
        /// Zusammenfassung des TimeToInMin.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TimeToInMin", Required = Newtonsoft.Json.Required.Always)]
        public int TimeToInMin { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Duration.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Duration", Required = Newtonsoft.Json.Required.Always)]
        public int Duration { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Comment.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }
        
        /// <summary>
        /// Zusammenfassung des AntragTimeFromInMin.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AntragTimeFromInMin", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AntragTimeFromInMin { get; set; }
        
        /// <summary>
        /// Zusammenfassung des AntragTimeToInMin.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AntragTimeToInMin", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AntragTimeToInMin { get; set; }
        
        /// <summary>
        /// Zusammenfassung des AntragDuration.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AntragDuration", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AntragDuration { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefTokenAntrag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefTokenAntrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenAntrag { get; set; }
        

    }
#pragma warning restore  
}
