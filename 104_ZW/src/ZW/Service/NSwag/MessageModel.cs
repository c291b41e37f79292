/*
 * Carries one message addressed to a person, with a send time, type, text and permanence flag,
 * plus Id, MandantToken and change-tracking fields, as a Newtonsoft.Json contract. Only Sended and
 * IsPermanent are Required.Always; the remaining members are optional.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class MessageModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("RefTokenPerson", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefTokenPerson { get; set; }

		/// <summary>
		/// Sended is a non-nullable DateTime that must appear in the input, so a message without a
		/// send time fails to deserialize.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("Sended", Required = global::Newtonsoft.Json.Required.Always)]
		public System.DateTime Sended { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Type", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Type { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("IsPermanent", Required = global::Newtonsoft.Json.Required.Always)]
		public bool IsPermanent { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Message", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Message { get; set; }


		/// <summary>
		/// RefIdPerson, Id and LastChange are value types, so despite NullValueHandling.Ignore they
		/// are always written, and a payload without them leaves their default values in place. The
		/// person is referenced twice, by RefIdPerson and by the RefTokenPerson string, and nothing
		/// in this type keeps the two consistent.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("RefIdPerson", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid RefIdPerson { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Guid Id { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("MandantToken", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MandantToken { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("LastChange", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.DateTime LastChange { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("LastModifier", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string LastModifier { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Comment", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string Comment { get; set; }

	}
}
