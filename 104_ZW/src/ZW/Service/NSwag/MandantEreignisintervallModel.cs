/*
 * Repeats the interval fields of DefaultEreignisintervallModel and adds
 * RefIdDefaultEreignisintervall, a required GiltVonDate and IsModelReadOnly, which links this
 * entry to a default interval by id. It is the element type of
 * DefaultEreignisintervallModel.CustomEreignisIntervalle.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class MandantEreignisintervallModel : DefaultModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("RefIdDefaultEreignisintervall", Required = global::Newtonsoft.Json.Required.Always)]
		public System.Guid RefIdDefaultEreignisintervall { get; set; }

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
		/// MaxDauer is a required int here, unlike the optional int? on
		/// DefaultEreignisintervallModel. Copying from a default whose MaxDauer is null therefore
		/// needs an explicit value.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("MaxDauer", Required = global::Newtonsoft.Json.Required.Always)]
		public int MaxDauer { get; set; }

		/// <summary>
		/// GiltVonDate must be present. The type holds only this start date and no end date.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("GiltVonDate", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime GiltVonDate { get; set; }

		/// <summary>
		/// IsModelReadOnly is only a serialized flag; this class does not block its setters when
		/// the flag is true.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("IsModelReadOnly", Required = global::Newtonsoft.Json.Required.Always)]
		public bool IsModelReadOnly { get; set; }

	}
}
