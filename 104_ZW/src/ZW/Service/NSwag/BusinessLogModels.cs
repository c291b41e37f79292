namespace ZW.Service.NSwag
{
    using System = global::System;

    /// <summary>
    /// Wrapper für Businesslogs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BusinessLogUebersichtModel
    {
        [Newtonsoft.Json.JsonProperty("BusinessLogs", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BusinessLogModel> BusinessLogs { get; set; }
    
        [Newtonsoft.Json.JsonProperty("HasMore", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool HasMore { get; set; }
    }
    
    /// <summary>
    /// Beschreibung eines Businesslogs.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BusinessLogModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("TagDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? TagDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Kategorie", Required = Newtonsoft.Json.Required.DisallowNull)]
        public BusinessLogKategorieEnum Kategorie { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Message", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Details", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Details { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MitarbeiterAnzeigeName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MitarbeiterAnzeigeName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MitarbeiterGruppen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MitarbeiterGruppen { get; set; }
    }
    
    /// <summary>
    /// Parameter für die Abfrage von BusinessLogs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BusinessLogGetAllRequestApiModel
    {
        [Newtonsoft.Json.JsonProperty("PersoenlicheErlaubt", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool PersoenlicheErlaubt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WaehlbareErlaubt", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool WaehlbareErlaubt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AlleErlaubt", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool AlleErlaubt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DateVon", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime DateVon { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DateBis", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime DateBis { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EreignisTypFilter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EreignisTypFilter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("NutzerFilter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string NutzerFilter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MitarbeiterUndGruppeFilter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MitarbeiterUndGruppeFilter { get; set; }
    }
    
    /// <summary>
    /// Parameter für das Erstellen eines Businesslogs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BusinessLogAddRequestApiModel
    {
        [Newtonsoft.Json.JsonProperty("Kategorie", Required = Newtonsoft.Json.Required.DisallowNull)]
        public BusinessLogKategorieEnum2 Kategorie { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Message", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Message { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Details", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Details { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PersonToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PersonToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TagDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? TagDate { get; set; }
    }
}
