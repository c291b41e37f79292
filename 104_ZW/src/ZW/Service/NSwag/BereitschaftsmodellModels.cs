namespace ZW.Service.NSwag
{
    using System = global::System;

    /// <summary>
    /// Beschreibung eines Bereitschaftsmodells.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BereitschaftsmodellModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Symbol", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Symbol { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsBeantragbar", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool IsBeantragbar { get; set; }
    
        [Newtonsoft.Json.JsonProperty("OrderKey", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? OrderKey { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftstageKonto", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdBereitschaftstageKonto { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BereitschaftstageZeitkontoName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BereitschaftstageZeitkontoName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Intervalle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<BereitschaftsmodellIntervallModel> Intervalle { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsInUse", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool IsInUse { get; set; }
    }
    
    /// <summary>
    /// Beschreibung eines Bereitschaftsintervall von/bis.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class BereitschaftsmodellIntervallModel : TimeIntervalModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftsmodell", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdBereitschaftsmodell { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Dauer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Dauer { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GueltigVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? GueltigVon { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GueltigBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? GueltigBis { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsBerechnungstypOhnePlanzeit", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool IsBerechnungstypOhnePlanzeit { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsBerechnungstypAbwesenheiten", Required = Newtonsoft.Json.Required.DisallowNull)]
        public bool IsBerechnungstypAbwesenheiten { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftsstundenKonto", Required = Newtonsoft.Json.Required.DisallowNull)]
        public System.Guid RefIdBereitschaftsstundenKonto { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BereitschaftsstundenZeitkontoName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BereitschaftsstundenZeitkontoName { get; set; }
    }
    
    /// <summary>
    /// Beschreibung des Zeitintervales.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class TimeIntervalModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("VonUhrzeit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? VonUhrzeit { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BisUhrzeit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? BisUhrzeit { get; set; }
    }
}
