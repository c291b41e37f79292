namespace ZW.Service.NSwag
{
    using System = global::System;

    /// <summary>
    /// Legt einen Kalendereintrag an.
    /// Für Optimierung und Weiterverarbeitung im Dienstplan werden die Einträge hier abgelegt.
    /// Kategorie 3000 Erlaubte Workflow-Anfragen/Status
    /// Urlaub = 5000,
    /// Zeitausgleich = 5010
    /// Ersatzruhe = 5011
    /// Uberstunden = 5012
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class WorkflowEintragRequestModel
    {
        [Newtonsoft.Json.JsonProperty("PersonToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PersonToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragArtIdentifier", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EintragArtIdentifier { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragType", Required = Newtonsoft.Json.Required.DisallowNull)]
        public KalenderEintragTypeEnum EintragType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefTokenAntrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenAntrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DatumVon", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime DatumVon { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DatumBis", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime DatumBis { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class SetArbeitskalenderWorkflowStatusRequestModel : SetWorkflowStatusRequestModel
    {
        [Newtonsoft.Json.JsonProperty("EintragType", Required = Newtonsoft.Json.Required.DisallowNull)]
        public KalenderEintragTypeEnum EintragType { get; set; }
    }
    
    /// <summary>
    /// Setzt den Wortflow-Status
    /// Urabschnitt, Dienstplan (Abwesenheitsplaner/Abwesenheitsgenehmigung)
    /// ok/notok
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class SetWorkflowStatusRequestModel
    {
        [Newtonsoft.Json.JsonProperty("Token", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Token { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Token2", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Token2 { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorkflowStatus", Required = Newtonsoft.Json.Required.DisallowNull)]
        public WorkflowStatusEnum WorkflowStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AntragToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AntragToken { get; set; }
    }
}
