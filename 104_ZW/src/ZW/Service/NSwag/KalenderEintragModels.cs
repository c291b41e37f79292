namespace ZW.Service.NSwag
{
    using System = global::System;
    using Newtonsoft = global::Newtonsoft;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VonDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime VonDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BisDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime BisDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragTyp", Required = Newtonsoft.Json.Required.Always)]
        public KalenderEintragTypeEnum EintragTyp { get; set; }
    
        [Newtonsoft.Json.JsonProperty("KalenderTagEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragKalendertagModel KalenderTagEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TagesmodellEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragTagesmodellModel TagesmodellEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FehlzeitEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragFehlzeitModel FehlzeitEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorkflowFehlzeitEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragFehlzeitWorkflowModel WorkflowFehlzeitEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorkflowTagesmodellEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragTagesmodellWorkflowModel WorkflowTagesmodellEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BereitschaftsmodellEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragBereitschaftsmodellModel BereitschaftsmodellEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EintragToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ExternalToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ExternalToken { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragKalendertagModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdFehlzeitArt", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdFehlzeitArt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdKalender", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalender { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragTagesmodellModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdTagesmodell", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdTagesmodell { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFreieTageUeberplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFreieTageUeberplanen { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFehlzeitenUeberplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFehlzeitenUeberplanen { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsDeleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDeleted { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ExternalLastChange", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? ExternalLastChange { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragFehlzeitModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdFehlzeitArt", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdFehlzeitArt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsDeleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDeleted { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragWorkflowModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorkflowStatus", Required = Newtonsoft.Json.Required.Always)]
        public WorkflowStatusEnum WorkflowStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefTokenAntrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenAntrag { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragBereitschaftsmodellModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftsmodell", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdBereitschaftsmodell { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFreieTageUeberplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFreieTageUeberplanen { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFehlzeitenUeberplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFehlzeitenUeberplanen { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsDeleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDeleted { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragApiModel : BaseApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiter", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdMitarbeiter { get; set; }
    
        [Newtonsoft.Json.JsonProperty("VonDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime VonDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BisDate", Required = Newtonsoft.Json.Required.Always)]
        public System.DateTime BisDate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragTyp", Required = Newtonsoft.Json.Required.Always)]
        public KalenderEintragTypeApiEnum EintragTyp { get; set; }
    
        [Newtonsoft.Json.JsonProperty("KalenderTagEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragKalendertagApiModel KalenderTagEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TagesmodellEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragTagesmodellApiModel TagesmodellEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("FehlzeitEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragFehlzeitApiModel FehlzeitEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorkflowFehlzeitEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragFehlzeitWorkflowApiModel WorkflowFehlzeitEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorkflowTagesmodellEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragTagesmodellWorkflowApiModel WorkflowTagesmodellEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("BereitschaftsmodellEintragModel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragBereitschaftsmodellApiModel BereitschaftsmodellEintragModel { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EintragToken { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ExternalToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ExternalToken { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragKalendertagApiModel : BaseApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdFehlzeitArt", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdFehlzeitArt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdKalender", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalender { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragTagesmodellApiModel : BaseApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdTagesmodell", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdTagesmodell { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFreieTageUeberplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFreieTageUeberplanen { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFehlzeitenUeberplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFehlzeitenUeberplanen { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsDeleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDeleted { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ExternalLastChange", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime? ExternalLastChange { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragFehlzeitApiModel : BaseApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdFehlzeitArt", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdFehlzeitArt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsDeleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDeleted { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragWorkflowApiModel : BaseApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("WorkflowStatus", Required = Newtonsoft.Json.Required.Always)]
        public WorkflowStatusApiEnum WorkflowStatus { get; set; }
    
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefTokenAntrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefTokenAntrag { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragBereitschaftsmodellApiModel : BaseApiModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdKalenderEintrag", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdKalenderEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdBereitschaftsmodell", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdBereitschaftsmodell { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFreieTageUeberplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFreieTageUeberplanen { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsFehlzeitenUeberplanen", Required = Newtonsoft.Json.Required.Always)]
        public bool IsFehlzeitenUeberplanen { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsDeleted", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDeleted { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragAddResponseApiModel 
    {
        [Newtonsoft.Json.JsonProperty("AddedEntry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragApiModel AddedEntry { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsSuccess", Required = Newtonsoft.Json.Required.Always)]
        public bool IsSuccess { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ErrorMsg", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ErrorMsg { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragAddRequestApiModel 
    {
        [Newtonsoft.Json.JsonProperty("EntryToAdd", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragApiModel EntryToAdd { get; set; }
    
        [Newtonsoft.Json.JsonProperty("PersoenlichOnly", Required = Newtonsoft.Json.Required.Always)]
        public bool PersoenlichOnly { get; set; }
    
        [Newtonsoft.Json.JsonProperty("SkipUpdateJournal", Required = Newtonsoft.Json.Required.Always)]
        public bool SkipUpdateJournal { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragBulkAddRequestApiModel 
    {
        [Newtonsoft.Json.JsonProperty("Dates", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<System.DateTime> Dates { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdMitarbeiters", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<System.Guid> RefIdMitarbeiters { get; set; }
    
        [Newtonsoft.Json.JsonProperty("EintragTyp", Required = Newtonsoft.Json.Required.Always)]
        public KalenderEintragTypeApiEnum EintragTyp { get; set; }
    
        [Newtonsoft.Json.JsonProperty("RefIdFehlzeitArt", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdFehlzeitArt { get; set; }
    
        [Newtonsoft.Json.JsonProperty("TagesModellEintrag", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragTagesmodellApiModel TagesModellEintrag { get; set; }
    
        [Newtonsoft.Json.JsonProperty("GroupDates", Required = Newtonsoft.Json.Required.Always)]
        public bool GroupDates { get; set; }
    
    
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class KalenderEintragEditResponseApiModel 
    {
        [Newtonsoft.Json.JsonProperty("EditedEntry", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public KalenderEintragApiModel EditedEntry { get; set; }
    
        [Newtonsoft.Json.JsonProperty("IsSuccess", Required = Newtonsoft.Json.Required.Always)]
        public bool IsSuccess { get; set; }
    
        [Newtonsoft.Json.JsonProperty("ErrorMsg", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ErrorMsg { get; set; }
    
    
    }
}
