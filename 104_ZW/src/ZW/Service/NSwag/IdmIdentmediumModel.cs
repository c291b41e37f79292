/*
 * Describes one identification medium with its type, description, data and owning person token,
 * plus Id, MandantToken and change-tracking fields, as a Newtonsoft.Json contract with no base
 * class. Every member is Required.Default, so none of them has to appear in the input.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class IdmIdentmediumModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("Type", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Type { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Beschreibung", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Beschreibung { get; set; }

		/// <summary>
		/// Data is an opaque string here; nothing in this type parses or validates it.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("Data", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Data { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("PersonToken", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string PersonToken { get; set; }


		/// <summary>
		/// RefIdUser, Id and LastChange are non-nullable value types, so NullValueHandling.Ignore
		/// never drops them on output and they are always written. When they are missing from the
		/// input, they keep their default values instead of causing an error.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("RefIdUser", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid RefIdUser { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Id { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("MandantToken", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MandantToken { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("LastChange", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime LastChange { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("LastModifier", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LastModifier { get; set; }

		/// <summary>
		/// Comment, LastModifier and MandantToken are optional strings that disappear from the
		/// output when null.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("Comment", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Comment { get; set; }

	}
}
