namespace ZW.Service.NSwag
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class TimeIntervalApiModel : BaseApiModel
    {
        [Newtonsoft.Json.JsonProperty("VonUhrzeit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? VonUhrzeit { get; set; }

        [Newtonsoft.Json.JsonProperty("BisUhrzeit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? BisUhrzeit { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DienstEinteilungApiModel : BaseApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }

        [Newtonsoft.Json.JsonProperty("GiltVon", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime GiltVon { get; set; }

        [Newtonsoft.Json.JsonProperty("GiltBis", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime GiltBis { get; set; }

        [Newtonsoft.Json.JsonProperty("VonUhrzeit", Required = Newtonsoft.Json.Required.Always)]
        public int VonUhrzeit { get; set; }

        [Newtonsoft.Json.JsonProperty("BisUhrzeit", Required = Newtonsoft.Json.Required.Always)]
        public int BisUhrzeit { get; set; }

        [Newtonsoft.Json.JsonProperty("Dauer", Required = Newtonsoft.Json.Required.Always)]
        public int Dauer { get; set; }

        [Newtonsoft.Json.JsonProperty("IntervalTypeEnum", Required = Newtonsoft.Json.Required.Always)]
        public DienstEinteilungIntervalTypeApiEnum IntervalTypeEnum { get; set; }

        [Newtonsoft.Json.JsonProperty("PlanzeitIntervalModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DienstEinteilungPlanzeitIntervalApiModel PlanzeitIntervalModel { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class IstIntervallApiModel
    {
        [Newtonsoft.Json.JsonProperty("Von", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Von { get; set; }

        [Newtonsoft.Json.JsonProperty("Bis", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Bis { get; set; }

        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DienstGetBereitschaftResponseApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }

        [Newtonsoft.Json.JsonProperty("MitarbeiterName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MitarbeiterName { get; set; }

        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Date { get; set; }

        [Newtonsoft.Json.JsonProperty("BereitschaftsmodellIntervall", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BereitschaftsmodellIntervallApiModel BereitschaftsmodellIntervall { get; set; }

        [Newtonsoft.Json.JsonProperty("Dienst", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DienstEinteilungApiModel Dienst { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class BereitschaftsmodellIntervallApiModel : TimeIntervalApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftsmodell", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdBereitschaftsmodell { get; set; }

        [Newtonsoft.Json.JsonProperty("Dauer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Dauer { get; set; }

        [Newtonsoft.Json.JsonProperty("GueltigVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? GueltigVon { get; set; }

        [Newtonsoft.Json.JsonProperty("GueltigBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? GueltigBis { get; set; }

        [Newtonsoft.Json.JsonProperty("IsBerechnungstypOhnePlanzeit", Required = Newtonsoft.Json.Required.Always)]
        public bool IsBerechnungstypOhnePlanzeit { get; set; }

        [Newtonsoft.Json.JsonProperty("IsBerechnungstypAbwesenheiten", Required = Newtonsoft.Json.Required.Always)]
        public bool IsBerechnungstypAbwesenheiten { get; set; }

        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftsstundenKonto", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdBereitschaftsstundenKonto { get; set; }

        [Newtonsoft.Json.JsonProperty("BereitschaftsstundenZeitkontoName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BereitschaftsstundenZeitkontoName { get; set; }
    
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DienstResetPlanzeitRequestApiModel
    {

        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }

        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Date { get; set; }

        [Newtonsoft.Json.JsonProperty("RefIdDienstEinteilung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdDienstEinteilung { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DienstResetBereitschaftRequestApiModel
    {

        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftInterval", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdBereitschaftInterval { get; set; }

        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }

        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Date { get; set; }

        [Newtonsoft.Json.JsonProperty("RefIdDienstEinteilung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdDienstEinteilung { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DienstComputeDauerRequestApiModel
    {

        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }

        [Newtonsoft.Json.JsonProperty("From", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime From { get; set; }

        [Newtonsoft.Json.JsonProperty("To", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime To { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DienstEinteilungWorkflowApiModel : BaseApiModel
    {

        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
        [Newtonsoft.Json.JsonProperty("PersonToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PersonToken { get; set; }

        [Newtonsoft.Json.JsonProperty("GiltVon", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime GiltVon { get; set; }

        [Newtonsoft.Json.JsonProperty("VonUhrzeit", Required = Newtonsoft.Json.Required.Always)]
        public int VonUhrzeit { get; set; }

        [Newtonsoft.Json.JsonProperty("BisUhrzeit", Required = Newtonsoft.Json.Required.Always)]
        public int BisUhrzeit { get; set; }

        [Newtonsoft.Json.JsonProperty("Dauer", Required = Newtonsoft.Json.Required.Always)]
        public int Dauer { get; set; }

        [Newtonsoft.Json.JsonProperty("IntervalTypeEnum", Required = Newtonsoft.Json.Required.Always)]
        public DienstEinteilungIntervalTypeApiEnum IntervalTypeEnum { get; set; }

        [Newtonsoft.Json.JsonProperty("DauerType", Required = Newtonsoft.Json.Required.Always)]
        public DienstDauerTypeApiEnum DauerType { get; set; }
        [Newtonsoft.Json.JsonProperty("Notiz", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Notiz { get; set; }
        [Newtonsoft.Json.JsonProperty("DienstToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DienstToken { get; set; }
        [Newtonsoft.Json.JsonProperty("RefTokenAntrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenAntrag { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class OrtModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("RadiusMeter", Required = Newtonsoft.Json.Required.Always)]
        public int RadiusMeter { get; set; }

        [Newtonsoft.Json.JsonProperty("Longitude", Required = Newtonsoft.Json.Required.Always)]
        public double Longitude { get; set; }

        [Newtonsoft.Json.JsonProperty("Latitude", Required = Newtonsoft.Json.Required.Always)]
        public double Latitude { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderApiModel
    {
        [Newtonsoft.Json.JsonProperty("MitarbeiterName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MitarbeiterName { get; set; }
        [Newtonsoft.Json.JsonProperty("PersonToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PersonToken { get; set; }

        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
        [Newtonsoft.Json.JsonProperty("Persongroups", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Persongroups { get; set; }

        [Newtonsoft.Json.JsonProperty("Days", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<MitarbeiterkalenderTagApiModel> Days { get; set; }

        [Newtonsoft.Json.JsonProperty("SummePlansoll", Required = Newtonsoft.Json.Required.Always)]
        public int SummePlansoll { get; set; }

        [Newtonsoft.Json.JsonProperty("SummeVertragssoll", Required = Newtonsoft.Json.Required.Always)]
        public int SummeVertragssoll { get; set; }

        [Newtonsoft.Json.JsonProperty("UnverplanterUrlaub", Required = Newtonsoft.Json.Required.Always)]
        public decimal UnverplanterUrlaub { get; set; }

        [Newtonsoft.Json.JsonProperty("SaldoGestern", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SaldoGestern { get; set; }

        [Newtonsoft.Json.JsonProperty("HasUrlaubsanspruch", Required = Newtonsoft.Json.Required.Always)]
        public bool HasUrlaubsanspruch { get; set; }

        [Newtonsoft.Json.JsonProperty("UrlaubIsAbgerechnet", Required = Newtonsoft.Json.Required.Always)]
        public bool UrlaubIsAbgerechnet { get; set; }

        [Newtonsoft.Json.JsonProperty("IsWochenAnsicht", Required = Newtonsoft.Json.Required.Always)]
        public bool IsWochenAnsicht { get; set; }

        [Newtonsoft.Json.JsonProperty("WochenmodellName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WochenmodellName { get; set; }

        [Newtonsoft.Json.JsonProperty("SaldoTotal", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SaldoTotal { get; set; }

        [Newtonsoft.Json.JsonProperty("SaldoTotalMonat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? SaldoTotalMonat { get; set; }

        [Newtonsoft.Json.JsonProperty("PlansollMonat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PlansollMonat { get; set; }

        [Newtonsoft.Json.JsonProperty("VertragssollMonat", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? VertragssollMonat { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderTagApiModel
    {
        [Newtonsoft.Json.JsonProperty("Day", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Day { get; set; }

        [Newtonsoft.Json.JsonProperty("IsTagAbgeschlossen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsTagAbgeschlossen { get; set; }

        [Newtonsoft.Json.JsonProperty("IsBetriebszugehoerig", Required = Newtonsoft.Json.Required.Always)]
        public bool IsBetriebszugehoerig { get; set; }

        [Newtonsoft.Json.JsonProperty("Entry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MitarbeiterkalenderEntryApiModel Entry { get; set; }
        [Newtonsoft.Json.JsonProperty("Interval", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MitarbeiterkalenderIntervalApiModel Interval { get; set; }
    }
}
