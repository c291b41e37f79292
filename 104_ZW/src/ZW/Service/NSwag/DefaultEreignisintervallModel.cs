/*
 * Describes a pair of booking types with an interval status, an error type and an error text for
 * each event, an optional maximum duration, and a list of MandantEreignisintervallModel entries.
 * All of it is serialized with Newtonsoft.Json. The five enum properties are Required.Always and
 * so must be present in the JSON. The two texts, MaxDauer and the list are optional and are
 * omitted when null.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class DefaultEreignisintervallModel : DefaultModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis1Type", Required = global::Newtonsoft.Json.Required.Always)]
		public BuchungsTypeEnum Ereignis1Type { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis2Type", Required = global::Newtonsoft.Json.Required.Always)]
		public BuchungsTypeEnum Ereignis2Type { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("IntervallStatus", Required = global::Newtonsoft.Json.Required.Always)]
		public EreignisIntervallStatusTypeEnum IntervallStatus { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis1FehlerType", Required = global::Newtonsoft.Json.Required.Always)]
		public EreignisIntervallFehlerTypeEnum Ereignis1FehlerType { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis2FehlerType", Required = global::Newtonsoft.Json.Required.Always)]
		public EreignisIntervallFehlerTypeEnum Ereignis2FehlerType { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis1FehlerText", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Ereignis1FehlerText { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis2FehlerText", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Ereignis2FehlerText { get; set; }

		/// <summary>
		/// MaxDauer is int? here, so null means no value and is left out of the JSON.
		/// MandantEreignisintervallModel declares the same name as a required int.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("MaxDauer", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? MaxDauer { get; set; }

		/// <summary>
		/// Each nested entry carries its own Required.Always fields, so a single incomplete element
		/// makes the whole deserialization fail.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("CustomEreignisIntervalle", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<MandantEreignisintervallModel> CustomEreignisIntervalle { get; set; }

	}
}
