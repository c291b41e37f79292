namespace DataHub.Service.NSwag
{
	#pragma warning disable // Disable all warnings

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class DataHubV2ResponseApiModelDataStoreGetAllNotImported 
	{
		[Newtonsoft.Json.JsonProperty("NotImportedItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public System.Collections.Generic.ICollection<NotImportedDataModel> NotImportedItems { get; set; }

		[Newtonsoft.Json.JsonProperty("HasMoreItems", Required = Newtonsoft.Json.Required.Always)]
		public bool HasMoreItems { get; set; }

	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class NotImportedDataModel 
	{
		[Newtonsoft.Json.JsonProperty("DataStoreId", Required = Newtonsoft.Json.Required.Always)]
		public System.Guid DataStoreId { get; set; }

		[Newtonsoft.Json.JsonProperty("MandantToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MandantToken { get; set; }

		[Newtonsoft.Json.JsonProperty("IdentityToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string IdentityToken { get; set; }
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
	public partial class DataHubV2RequestApiModelDataStoreGetAllNotImported 
	{
		[Newtonsoft.Json.JsonProperty("DataStoreType", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string DataStoreType { get; set; }

		[Newtonsoft.Json.JsonProperty("MaxCountOfItems", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public int? MaxCountOfItems { get; set; }

		[Newtonsoft.Json.JsonProperty("MandantToken", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public string MandantToken { get; set; }
	}
}
