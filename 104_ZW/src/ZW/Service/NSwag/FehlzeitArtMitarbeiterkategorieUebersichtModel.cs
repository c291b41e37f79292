/*
 * Pairs the name of a Fehlzeit type with the employee category entries already assigned to it, as
 * FehlzeitArtMitarbeiterkategorieModel items. It mirrors the assign overview but holds assigned
 * rather than available entries. Both members may be null and are then omitted from the JSON.
 */
namespace ZW.Service.NSwag {
	using System = global::System;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public class FehlzeitArtMitarbeiterkategorieUebersichtModel
	{
		[global::Newtonsoft.Json.JsonPropertyAttribute("RefNameFehlzeitArt", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public string RefNameFehlzeitArt { get; set; }

		[global::Newtonsoft.Json.JsonPropertyAttribute("AssignedMitarbeiterkategorien", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<FehlzeitArtMitarbeiterkategorieModel> AssignedMitarbeiterkategorien { get; set; }

	}
}
