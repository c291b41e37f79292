/*
 * Serializes a device category with a name, a short code and an explanation on top of
 * DefaultModel. The three strings are optional and are left out when null.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class GeraeteKategorieModel : DefaultModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("Name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Kuerzel", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Kuerzel { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Erklaerung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Erklaerung { get; set; }

		/// <summary>
		/// IsInUse must always be present in the JSON. A missing value makes deserialization throw
		/// instead of defaulting to false.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("IsInUse", Required = global::Newtonsoft.Json.Required.Always)]
		public bool IsInUse { get; set; }

	}
}
