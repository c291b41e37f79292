namespace ZK.Service.NSwag
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ZutrittsprofilModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("Name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("Kuerzel", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Kuerzel { get; set; }

        [Newtonsoft.Json.JsonProperty("EingangZeitzonen", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<ZutrittsprofilEingangZeitzoneModel> EingangZeitzonen { get; set; }

        [Newtonsoft.Json.JsonProperty("IsVerwendbarGastausweis", Required = Newtonsoft.Json.Required.Always)]
        public bool IsVerwendbarGastausweis { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class ZutrittsprofilEingangZeitzoneModel : DefaultModel
    {
        [Newtonsoft.Json.JsonProperty("RefIdZutrittsprofil", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdZutrittsprofil { get; set; }

        [Newtonsoft.Json.JsonProperty("RefIdZeitzone", Required = Newtonsoft.Json.Required.Always)]
        public System.Guid RefIdZeitzone { get; set; }

        [Newtonsoft.Json.JsonProperty("RefNameZeitzone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameZeitzone { get; set; }

        [Newtonsoft.Json.JsonProperty("RefIdEingang", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdEingang { get; set; }

        [Newtonsoft.Json.JsonProperty("RefNameEingang", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameEingang { get; set; }

        [Newtonsoft.Json.JsonProperty("RefIdEinganggruppe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid? RefIdEinganggruppe { get; set; }

        [Newtonsoft.Json.JsonProperty("RefNameEinganggruppe", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RefNameEinganggruppe { get; set; }
    }
}
