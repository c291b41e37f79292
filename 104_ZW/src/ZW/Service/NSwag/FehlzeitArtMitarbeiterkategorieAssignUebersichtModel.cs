/*
 * Pairs the name of a Fehlzeit type with the employee categories listed as available for it. Both
 * members are optional and are dropped from the JSON when null, so an empty JSON object
 * deserializes to an instance with two null fields.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class FehlzeitArtMitarbeiterkategorieAssignUebersichtModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("AvailableMitarbeiterkategorien", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<MitarbeiterkategorieModel> AvailableMitarbeiterkategorien { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("RefNameFehlzeitArt", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefNameFehlzeitArt { get; set; }

	}
}
