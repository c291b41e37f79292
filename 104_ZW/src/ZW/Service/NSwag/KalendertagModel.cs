/*
 * Carries one calendar day with its date, its name, its calendar and an absence type, plus copies
 * of that absence type's name, symbol and colours for display. Datum and the two Guid references
 * are Required.Always. Every Ref name, symbol and colour string is optional and is omitted when
 * null.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class KalendertagModel : DefaultModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("Datum", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime Datum { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Name { get; set; }

		/// <summary>
		/// RefIdKalender and RefIdFehlzeitart are required non-nullable Guids, while their matching
		/// RefName strings may be null. The ids are therefore always present in a valid payload,
		/// but the names may be missing.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("RefIdKalender", Required = global::Newtonsoft.Json.Required.Always)]
		public System.Guid RefIdKalender { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("RefNameKalender", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefNameKalender { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("RefIdFehlzeitart", Required = global::Newtonsoft.Json.Required.Always)]
		public System.Guid RefIdFehlzeitart { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("RefNameFehlzeitart", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefNameFehlzeitart { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("RefSymbolFehlzeitart", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefSymbolFehlzeitart { get; set; }

		/// <summary>
		/// The two colour strings are passed through as they are; this type does not check their
		/// format.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("RefFarbeVordergrundFehlzeitart", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefFarbeVordergrundFehlzeitart { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("RefFarbeHintergrundFehlzeitart", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefFarbeHintergrundFehlzeitart { get; set; }

	}
}
