/*
 * Request body holding a required From/To range plus two optional filters, MitarbeiterId and
 * Persongruppe. Each filter is dropped from the JSON when it is null.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class EreignisGetBuchungsprotokollApiRequestModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("MitarbeiterId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid? MitarbeiterId { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Persongruppe", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Persongruppe { get; set; }

		/// <summary>
		/// From and To are both required, non-nullable DateTimes. Nothing in this type checks that
		/// From comes before To.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("From", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime From { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("To", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime To { get; set; }

	}
}
