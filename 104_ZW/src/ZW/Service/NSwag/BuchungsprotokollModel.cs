/*
 * Carries one entry of a booking log as a JSON data contract that Newtonsoft.Json reads and writes
 * under the names given in its JsonProperty attributes, on top of whatever DefaultModel
 * contributes. Properties marked Required.Always must appear in the JSON with a non-null value, or
 * deserialization throws a JsonSerializationException. The rest are optional and use
 * NullValueHandling.Ignore, so they are left out of the output when null.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class BuchungsprotokollModel : DefaultModel
	{
		/// <summary>
		/// EreignisDatetime is a non-nullable DateTime marked Always, so a payload without it fails
		/// to deserialize instead of yielding default(DateTime).
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("EreignisDatetime", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime EreignisDatetime { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("PersonAnzeigeName", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PersonAnzeigeName { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("PersonOrganisationseinheit", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PersonOrganisationseinheit { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("EreignisType", Required = global::Newtonsoft.Json.Required.Always)]
		public BuchungsTypeEnum EreignisType { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("EreignisAnzeigeName", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EreignisAnzeigeName { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("EreignisStandort", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string EreignisStandort { get; set; }

		/// <summary>
		/// A null collection is omitted from the JSON entirely, so a reader of the output cannot
		/// tell an unset list from an absent one. An empty list is still written as [].
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("EreignisValues", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<EreignisValueModel> EreignisValues { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Identmedium", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Identmedium { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Quelle", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Quelle { get; set; }

		/// <summary>
		/// Latitude and Longitude are independent nullable decimals, so either can be set without
		/// the other. Each one that is null is simply not serialized.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("Latitude", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public decimal? Latitude { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Longitude", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public decimal? Longitude { get; set; }

		/// <summary>
		/// IsDeleted and IsManual must be sent explicitly. A false value is real data here, not a
		/// missing field, and an absent flag makes deserialization throw.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("IsDeleted", Required = global::Newtonsoft.Json.Required.Always)]
		public bool IsDeleted { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("IsManual", Required = global::Newtonsoft.Json.Required.Always)]
		public bool IsManual { get; set; }

		/// <summary>
		/// InsertDatetime is nullable and optional, unlike the required EreignisDatetime, so an
		/// entry may carry an event time without an insert time.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("InsertDatetime", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime? InsertDatetime { get; set; }

		/// <summary>
		/// EreignisKorrekturType is required just like EreignisType, so both enum values must be
		/// present in every payload for it to deserialize.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("EreignisKorrekturType", Required = global::Newtonsoft.Json.Required.Always)]
		public EreignisKorrekturTypeEnum EreignisKorrekturType { get; set; }

	}
}
