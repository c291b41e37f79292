/*
 * Extends MitarbeiterModel with an employee's identification data: the names of the allowed
 * identification media, the media themselves as IdmIdentmediumModel, the obsolete BuchungTasten
 * and a list of MessageModel messages. All four collections are optional and are omitted from the
 * JSON when null.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class MitarbeiterIdentityModel : MitarbeiterModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("AllowedIdentmedien", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<string> AllowedIdentmedien { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Identmedien", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<IdmIdentmediumModel> Identmedien { get; set; }

		/// <summary>
		/// BuchungTasten is marked Obsolete, so referencing it in code produces a compiler warning.
		/// Newtonsoft.Json still reads and writes it like any other property.
		/// </summary>
		[global::Newtonsoft.Json.JsonPropertyAttribute("BuchungTasten", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		[global::System.Obsolete]
		public System.Collections.Generic.ICollection<BuchungTasteModel> BuchungTasten { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("Messages", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<MessageModel> Messages { get; set; }

	}
}
