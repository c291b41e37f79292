namespace ZW.Service.NSwag
{
    using System = global::System;

    /// <summary>
    /// Dienst-Einteilung eines Mitarbeiters
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class DienstEinteilungPlanzeitModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefNameMitarbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.DateTime Date { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Summary", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DienstSummaryModel Summary { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Planung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PlanungSummaryModel Planung { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Dienst", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DienstEinteilungModel Dienst { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Intervalle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<IstIntervallModel> Intervalle { get; set; }
    }
    
    /// <summary>
    /// Zusammenfassung für einen Tag des Mitarbeiters mit Vertrags-Soll-Arbeitszeiten und offiziell gewerteten Arbeitszeiten.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class DienstSummaryModel
    {
        [Newtonsoft.Json.JsonProperty("VertragssollTag", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int VertragssollTag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VertragssollWoche", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int VertragssollWoche { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VertragssollMonat", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int VertragssollMonat { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ArbeitszeitTag", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int ArbeitszeitTag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ArbeitszeitWoche", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int ArbeitszeitWoche { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ArbeitszeitMonat", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int ArbeitszeitMonat { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Saldo", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int Saldo { get; set; }
    }
    
    /// <summary>
    /// Zusammenfassung für die Planung an einem Tag des Mitarbeiters (Normaldienst oder Feiertag).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class PlanungSummaryModel
    {
        [Newtonsoft.Json.JsonProperty("EintragType", Required = Newtonsoft.Json.Required.DisallowNull)]
        public KalenderEintragTypeEnum EintragType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EintragName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragSymbol", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EintragSymbol { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragFarbeHintergrund", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EintragFarbeHintergrund { get; set; }
    
        /// <summary>
        /// Pläne für einen Arbeitstag (Planzeitkategorie 5,6)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TagesmodellIntervalle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<TagesmodellIntervallModel> TagesmodellIntervalle { get; set; }
    }
    
    /// <summary>
    /// Beschreibung des Tagesmodellintervales.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class TagesmodellIntervallModel : TimeIntervalModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdTagesmodell", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdTagesmodell { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PlanIntervallType", Required = Newtonsoft.Json.Required.DisallowNull)]
        public PlanIntervallTypeEnum PlanIntervallType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GueltigVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? GueltigVon { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GueltigBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? GueltigBis { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Dauer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Dauer { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PlanzeitbeginnIsRahmenzeitbeginn", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool PlanzeitbeginnIsRahmenzeitbeginn { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RahmenzeitFromPlanzeitOffsetBeginn", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int RahmenzeitFromPlanzeitOffsetBeginn { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PlanzeitendeIsRahmenzeitende", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool PlanzeitendeIsRahmenzeitende { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RahmenzeitFromPlanzeitOffsetEnde", Required = Newtonsoft.Json.Required.DisallowNull)]
        public int RahmenzeitFromPlanzeitOffsetEnde { get; set; }
    }
}
