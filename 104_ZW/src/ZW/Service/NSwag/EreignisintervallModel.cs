/*
 * Pairs two event timestamps and their booking types with an employee reference, a TagDate, a
 * duration and status codes, as a flat Newtonsoft.Json contract with no base class. Identity,
 * dates, both event types and the numeric fields are all Required.Always. Only the two token
 * strings are optional, and they are omitted when null.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class EreignisintervallModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("Id", Required = global::Newtonsoft.Json.Required.Always)]
		public System.Guid Id { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("TagDate", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime TagDate { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("RefIdMitarbeiter", Required = global::Newtonsoft.Json.Required.Always)]
		public System.Guid RefIdMitarbeiter { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("RefTokenPerson", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefTokenPerson { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("ExternalPersonToken", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string ExternalPersonToken { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis1DateTime", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime Ereignis1DateTime { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis2DateTime", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime Ereignis2DateTime { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis1Type", Required = global::Newtonsoft.Json.Required.Always)]
		public BuchungsTypeEnum Ereignis1Type { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Ereignis2Type", Required = global::Newtonsoft.Json.Required.Always)]
		public BuchungsTypeEnum Ereignis2Type { get; set; }

		/// <summary>
		/// Dauer is a plain int with no unit fixed by this type. It is stored exactly as sent and
		/// is not derived here from Ereignis1DateTime and Ereignis2DateTime.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("Dauer", Required = global::Newtonsoft.Json.Required.Always)]
		public int Dauer { get; set; }

		/// <summary>
		/// IntervallStatus and EreignisFehlerType are raw ints, while the other interval models use
		/// EreignisIntervallStatusTypeEnum and EreignisIntervallFehlerTypeEnum. As a result, any
		/// integer is accepted here and callers must map it to the enums themselves.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("IntervallStatus", Required = global::Newtonsoft.Json.Required.Always)]
		public int IntervallStatus { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("EreignisFehlerType", Required = global::Newtonsoft.Json.Required.Always)]
		public int EreignisFehlerType { get; set; }

	}
}
