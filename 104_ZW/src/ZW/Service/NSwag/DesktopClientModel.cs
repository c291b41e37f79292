using System;
using System.Collections.Generic;
namespace ZW.Service.NSwag
{
    #pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
    #pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
    #pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
    #pragma warning disable 1591 // Disable missing XML comments warnings
    
    /// <summary>
    /// Model für eigene Übersicht in Desktop. Url: Plan/Monatansicht
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MonatsansichtPlanzeitApiModel
    {
        /// <summary>
        /// Only Date is relevant
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Date", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Date { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IntervallType", Required = Newtonsoft.Json.Required.Always)]
        public int IntervallType { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IntervallDauer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? IntervallDauer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("VonDateTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? VonDateTime { get; set; }
        
        [Newtonsoft.Json.JsonProperty("BisDateTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? BisDateTime { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RefIdDienstEinteilung", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdDienstEinteilung { get; set; }
        
        [Newtonsoft.Json.JsonProperty("RefIdDienstplanungDienst", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdDienstplanungDienst { get; set; }
    
    
    }
    
    /// <summary>
    /// Model für eigene Übersicht in Desktop. Url: / Plan/Monatansicht
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MonatsansichtStundenverteilungApiModel
    {
        [Newtonsoft.Json.JsonProperty("Dauer", Required = Newtonsoft.Json.Required.Always)]
        public int Dauer { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Value", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Value { get; set; }
    
    
    }
    
    /// <summary>
    /// Request für GetMonatsansichtLoadByAddableMitarbeiterIdTask
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AnsichtGetMonatsansichtRequestApiModel
    {
        [Newtonsoft.Json.JsonProperty("MitarbeiterId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? MitarbeiterId { get; set; }
        
        [Newtonsoft.Json.JsonProperty("Persongruppe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Persongruppe { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsMitWaehlbarenMitarbeitern", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMitWaehlbarenMitarbeitern { get; set; }
        
        [Newtonsoft.Json.JsonProperty("IsPersoenlich", Required = Newtonsoft.Json.Required.Always)]
        public bool IsPersoenlich { get; set; }
        
        [Newtonsoft.Json.JsonProperty("SecurityRoleTokenForPersongroup", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SecurityRoleTokenForPersongroup { get; set; }
        
        /// <summary>
        /// Monat Tag wird nich beachtet. Datum wird nicht verglichen, ist nur eine serial
        /// </summary>
        [Newtonsoft.Json.JsonProperty("From", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime From { get; set; }
        
        /// <summary>
        /// Monat Tag wird nich beachtet. Datum wird nicht verglichen, ist nur eine serial
        /// </summary>
        [Newtonsoft.Json.JsonProperty("To", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime To { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class MitarbeiterMonatSummaryModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("Von", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Von { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Bis", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Bis { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Arbeitsdauer", Required = Newtonsoft.Json.Required.Always)]
        public int Arbeitsdauer { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AusserRahmendauer", Required = Newtonsoft.Json.Required.Always)]
        public int AusserRahmendauer { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Vertragssolldauer", Required = Newtonsoft.Json.Required.Always)]
        public int Vertragssolldauer { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFehlerhaft", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFehlerhaft { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Urlaubtage", Required = Newtonsoft.Json.Required.Always)]
        public decimal Urlaubtage { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Kranktage", Required = Newtonsoft.Json.Required.Always)]
        public decimal Kranktage { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Feiertage", Required = Newtonsoft.Json.Required.Always)]
        public decimal Feiertage { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SonstigeFehltage", Required = Newtonsoft.Json.Required.Always)]
        public decimal SonstigeFehltage { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AnwesenheitGetAllForAnsichtApiResponseModel
    {
        [Newtonsoft.Json.JsonProperty("Mitarbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<AnwesenheitMitarbeiterApiModel> Mitarbeiter { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AnwesenheitMitarbeiterApiModel
    {
        [Newtonsoft.Json.JsonProperty("MitarbeiterId", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid MitarbeiterId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Nachname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Nachname { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Vorname", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Vorname { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Personalnummer", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Personalnummer { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Organisationseinheit", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Organisationseinheit { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Persongruppen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<MitarbeitergruppeModel> Persongruppen { get; set; }
    
        /// <summary>
        /// Kalendereintrag bezogen auf aktuelles Datum
        /// </summary>
        [Newtonsoft.Json.JsonProperty("KalenderEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AnwesenheitKalenderEintragModel KalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("LetztesEreignis", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public AktuellesEreignisApiModel LetztesEreignis { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AnwesenheitKalenderEintragModel
    {
        /// <summary>
        /// Id der Person die Anwesend ist
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefNameEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefSymbolEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefSymbolEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefFarbeHintergrundEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefFarbeHintergrundEintrag { get; set; }
    
    
    }
    
    /// <summary>
    /// model für das letzte Ereigniss mit mehr details
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AktuellesEreignisApiModel : DefaultModel
    {
        /// <summary>
        /// Mitarbeiter für den gebucht wurde
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EreignisType", Required = Newtonsoft.Json.Required.Always)]
        public BuchungsTypeEnum EreignisType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EreignisDatetime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime EreignisDatetime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EreignisValues", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<EreignisValueModel> EreignisValues { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EreignisStandort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EreignisStandort { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AnwesenheitGetAllForAnsichtApiRequestModel
    {
        [Newtonsoft.Json.JsonProperty("IsPersoenlich", Required = Newtonsoft.Json.Required.Always)]
        public bool IsPersoenlich { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsMitarbeiterWaehlbar", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMitarbeiterWaehlbar { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsMitarbeiterAlle", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMitarbeiterAlle { get; set; }
    
    
        [Newtonsoft.Json.JsonProperty("WithFehlzeiten", Required = Newtonsoft.Json.Required.Always)]
        public bool WithFehlzeiten { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WithFehlzeitenDetailsAndere", Required = Newtonsoft.Json.Required.Always)]
        public bool WithFehlzeitenDetailsAndere { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class EreignisModel : DefaultModel
    {
        /// <summary>
        /// Description: Das Datum der Zeitbuchung
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EreignisDatetime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime EreignisDatetime { get; set; }
    
        /// <summary>
        /// Typ des Ereignis: Kommen, Gehen, Pause...
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EreignisType", Required = Newtonsoft.Json.Required.Always)]
        public BuchungsTypeEnum EreignisType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("QuelleType", Required = Newtonsoft.Json.Required.Always)]
        public EreignisQuellTypeEnum QuelleType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ErfassungsQuelleType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ZeiterfassungsgeraetTypKategorieEnum? ErfassungsQuelleType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsDeleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDeleted { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorkflowStatus", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WorkflowStatusEnum? WorkflowStatus { get; set; }
    
        /// <summary>
        /// Beschreibung des GEräte System, Name (hwid) und Version
        /// </summary>
        [Newtonsoft.Json.JsonProperty("DeviceInfo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DeviceInfo { get; set; }
    
        /// <summary>
        /// Icon zu dem Ereignis/Buchungstyp
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IconId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconId { get; set; }
    
        [Newtonsoft.Json.JsonProperty("AnzeigeName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AnzeigeName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EreignisToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EreignisToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefTokenAntrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenAntrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PersonToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PersonToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IdentityToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IdentityToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IdentmediumToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IdentmediumToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("InsertDatetime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? InsertDatetime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefTokenService", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenService { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefTokenDatastore", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenDatastore { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Values", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<EreignisValueModel> Values { get; set; }
    
        /// <summary>
        /// BuchungsAktionName für Fremdsysteme: z.B. URF: Customername. Ist nur bei Fremdsystemtoken. Typ ist bei URF immer Kommen!
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ZEBuchungAktionName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ZEBuchungAktionName { get; set; }
    
        /// <summary>
        /// Arbitary token from an external device
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ExternalToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ExternalToken { get; set; }
    
        /// <summary>
        /// location where the ereignis was tracked. Link to Masterdata
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EreignisStandort", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EreignisStandort { get; set; }
    
        /// <summary>
        /// Freie Bezeichnung um z.B. die Erzeuger-Anwendung des Erzeugnisse zu speichern
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Quelle", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Quelle { get; set; }
    
        /// <summary>
        /// es ist manuell erstellt worden
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsManual", Required = Newtonsoft.Json.Required.Always)]
        public bool IsManual { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Latitude", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Latitude { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Longitude", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? Longitude { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ZeitpaarModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Ereignis1Datetime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Ereignis1Datetime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Ereignis2Datetime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Ereignis2Datetime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BuchungComment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BuchungComment { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class AddWorkflowEreignisResultModel : ZWResultModel
    {
    
        /// <summary>
        /// Token for erstes Ereignis
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Ereignis1Token", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ereignis1Token { get; set; }
    
        /// <summary>
        /// Token for zweites Ereignis
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Ereignis2Token", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Ereignis2Token { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class WorkflowEreignisModel
    {
        /// <summary>
        /// Description: Person für die die Buchung getätigt werden wird
        /// </summary>
        [Newtonsoft.Json.JsonProperty("PersonToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PersonToken { get; set; }
    
        /// <summary>
        /// Das Datum der Zeitbuchung
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EreignisDatetime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime EreignisDatetime { get; set; }
    
        /// <summary>
        /// Typ des Ereignisses: Kommen, Gehen, Pausen...
        /// </summary>
        [Newtonsoft.Json.JsonProperty("EreignisType", Required = Newtonsoft.Json.Required.Always)]
        public BuchungsTypeEnum EreignisType { get; set; }
    
        /// <summary>
        /// Icon Id of booking
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IconId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IconId { get; set; }
    
        /// <summary>
        /// Display name of booking
        /// </summary>
        [Newtonsoft.Json.JsonProperty("AnzeigeName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AnzeigeName { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ZEBuchungAktionName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ZEBuchungAktionName { get; set; }
    
        /// <summary>
        /// list of Buchungsvalues
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Values", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<EreignisValueModel> Values { get; set; }
    
        /// <summary>
        /// Zweites Datum für Ereignisse mit Start und Ende (diese wird pro Ereignis gesetzt). In diesem Fall wird im ersten Buchungssatz der EreignisDatetime als Start angesehen und EreignisDatetime2 als Ende.
        /// Zweites Datum könnte auch für andere ereignisse verwendet werden
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Ereignis2Datetime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? Ereignis2Datetime { get; set; }
    
        /// <summary>
        /// wird nur für eine Fehlzeit mit Zeitraum benötigt und passend gefüllt. Es werden best. FehlzeitBuchungsTypeName ohne zeit gebucht und FEHLZEIT_ENDE_DERZEIT_INAKTIV mit den passenden Datum (buchungstype ist nur kommen oder gehen möglich).
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Ereignis2Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public BuchungsTypeEnum? Ereignis2Type { get; set; }
    
        /// <summary>
        /// Kommentar, der zur Buchung gespeichert werden kann. Dieser wird im Hive an die Ereignisse in den Werten geschrieben und im WS in den Valuenwert werden.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Comment", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment { get; set; }
    
        /// <summary>
        /// Gibt den Antrag Token als Referenz an.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RefTokenAntrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenAntrag { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class EreignisRawStatusModel
    {
        [Newtonsoft.Json.JsonProperty("LastSendendDateTime", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime LastSendendDateTime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ServiceToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServiceToken { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class DataModel
    {
        [Newtonsoft.Json.JsonProperty("Id", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid Id { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IdentityToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IdentityToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Type", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Type { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Data", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Data { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Sended", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime Sended { get; set; }
    
        [Newtonsoft.Json.JsonProperty("MandantToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string MandantToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Tag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Tag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("DataTimeStamp", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? DataTimeStamp { get; set; }
    
    
    }
}
