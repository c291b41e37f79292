namespace ZW.Service.NSwag
{
    using System = global::System;

    /// <summary>
    /// Repräsentiert die planbare Zeiteinteilung eines Mitarbeiters.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class DienstEinteilungModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GiltVon", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime GiltVon { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GiltBis", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime GiltBis { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VonUhrzeit", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int VonUhrzeit { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BisUhrzeit", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int BisUhrzeit { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Dauer", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int Dauer { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IntervalTypeEnum", Required = Newtonsoft.Json.Required.DisallowNull)]
        public DienstEinteilungIntervalTypeEnum IntervalTypeEnum { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PlanzeitIntervalModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DienstEinteilungPlanzeitIntervalModel PlanzeitIntervalModel { get; set; }
    }
    
    /// <summary>
    /// Repräsentiert Daten für den Planzeiteintrag.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class DienstEinteilungPlanzeitIntervalModel
    {
        [Newtonsoft.Json.JsonProperty("DauerType", Required = Newtonsoft.Json.Required.DisallowNull)]
        public DienstDauerTypeEnum DauerType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Notiz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Notiz { get; set; }
    }
    
    /// <summary>
    /// Beschreibung eines Planzeitintervalles.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class IstIntervallModel
    {
        [Newtonsoft.Json.JsonProperty("Von", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime Von { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Bis", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime Bis { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }
    }
    
    /// <summary>
    /// Summary für Tagesplanung in einem Bereitschaftsabschnitt.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class DienstEinteilungBereitschaftModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MitarbeiterName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MitarbeiterName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime Date { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BereitschaftsmodellIntervall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BereitschaftsmodellIntervallModel BereitschaftsmodellIntervall { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Dienst", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DienstEinteilungModel Dienst { get; set; }
    }
    
    /// <summary>
    /// Request Modell zum Zurücksetzen des Planzeittyps einer Dienst-Einteilung
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class ResetPlanzeitDienstRequestModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime Date { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdDienstEinteilung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdDienstEinteilung { get; set; }
    }
    
    /// <summary>
    /// Request Modell zum Zurücksetzen des Planzeittyps eines Bereitschaft-Intervalls
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class ResetBereitschaftDienstRequestModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftInterval", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdBereitschaftInterval { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime Date { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdDienstEinteilung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdDienstEinteilung { get; set; }
    }
    
    /// <summary>
    /// Ermöglicht die Verwendung eines Mitarbeiter-Zeitraumes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class SelectedMitarbeiterZeitraumModel : SelectedZeitraumModel
    {
        [Newtonsoft.Json.JsonProperty("MitarbeiterId", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid MitarbeiterId { get; set; }
    }
}
