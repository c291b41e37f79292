using System;
using RENBETIX.Extensions.ClientCore.Abstracts;
using RENBETIX.Extensions.ClientCore;

namespace ZW.Service.NSwag
{
    /// <summary>
    /// Zusammenfassung des MitarbeiterkalenderEntryApiModel.
    /// </summary>
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterkalenderEntryApiModel 
    {
        /// <summary>
        /// Zusammenfassung des TagDate.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TagDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime TagDate { get; set; }
        
        /// <summary>
        /// Zusammenfassung des DatumVon.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DatumVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DatumVon { get; set; }
        
        /// <summary>
        /// Zusammenfassung des DatumBis.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DatumBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DatumBis { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Kommentar.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Kommentar", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Kommentar { get; set; }
        
        /// <summary>
        /// Zusammenfassung des IsWochenmodellFrei.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsWochenmodellFrei", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsWochenmodellFrei { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdTagesmodellGrundplan.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdTagesmodellGrundplan", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdTagesmodellGrundplan { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefNameTagesmodellGrundplan.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefNameTagesmodellGrundplan", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameTagesmodellGrundplan { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefSymbolTagesmodellGrundplan.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefSymbolTagesmodellGrundplan", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefSymbolTagesmodellGrundplan { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefFarbeHintergrundTagesmodellGrundplan.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefFarbeHintergrundTagesmodellGrundplan", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefFarbeHintergrundTagesmodellGrundplan { get; set; }
        
        /// <summary>
        /// Zusammenfassung des EintragsTyp.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EintragsTyp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EintragsTyp { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdKalenderEintrag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdKalenderEintrag { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdFehlzeitArt.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdFehlzeitArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdFehlzeitArt { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefNameFehlzeitArt.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefNameFehlzeitArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameFehlzeitArt { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefSymbolFehlzeitArt.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefSymbolFehlzeitArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefSymbolFehlzeitArt { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefFarbeHintergrundFehlzeitArt.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefFarbeHintergrundFehlzeitArt", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefFarbeHintergrundFehlzeitArt { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefNameTagesmodellEintrag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefNameTagesmodellEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameTagesmodellEintrag { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefSymbolTagesmodellEintrag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefSymbolTagesmodellEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefSymbolTagesmodellEintrag { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefFarbeHintergrundTagesmodellEintrag.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefFarbeHintergrundTagesmodellEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefFarbeHintergrundTagesmodellEintrag { get; set; }
        
        /// <summary>
        /// Zusammenfassung des AntragModel.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AntragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MitarbeiterkalenderAntragApiModel AntragModel { get; set; }
        
        /// <summary>
        /// Zusammenfassung des BereitschaftModel.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("BereitschaftModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MitarbeiterkalenderBereitschaftApiModel BereitschaftModel { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Plansoll.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Plansoll", Required = Newtonsoft.Json.Required.Always)]
        public int Plansoll { get; set; }
        
        /// <summary>
        /// Zusammenfassung des Vertragssoll.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Vertragssoll", Required = Newtonsoft.Json.Required.Always)]
        public int Vertragssoll { get; set; }
        
        /// <summary>
        /// Zusammenfassung des RefIdKalenderEintragRaw.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintragRaw", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdKalenderEintragRaw { get; set; }
        
        /// <summary>
        /// Zusammenfassung des EintragRawDatumVon.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EintragRawDatumVon", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? EintragRawDatumVon { get; set; }
        
        /// <summary>
        /// Zusammenfassung des EintragRawDatumBis.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EintragRawDatumBis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? EintragRawDatumBis { get; set; }
        

    }
#pragma warning restore  
}
