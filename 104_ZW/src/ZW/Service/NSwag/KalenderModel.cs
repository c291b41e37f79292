/*
 * Serializes a calendar with an optional name and two required flags, IsStandard and IsInUse, on
 * top of DefaultModel. Both flags must be present in every payload, while the name may be absent
 * and is omitted when null.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class KalenderModel : DefaultModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("Name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("IsStandard", Required = global::Newtonsoft.Json.Required.Always)]
		public bool IsStandard { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("IsInUse", Required = global::Newtonsoft.Json.Required.Always)]
		public bool IsInUse { get; set; }

	}
}
