/*
 * Newtonsoft.Json request model passed to ZKEreignisClient.GetAllExistingDatastoreToken and its
 * async variant, holding a service token and a collection of datastore tokens.
 */
namespace ZK.Service.NSwag
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public class EreignisGetAllExistingDatastoreTokenApiRequestModel 
    {
        [global::Newtonsoft.Json.JsonProperty("ServiceToken", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ServiceToken { get; set; }
    
        /// <summary>
        /// Optional like ServiceToken: a null collection is left out of the serialized request.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("DatastoreTokens", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.ICollection<string> DatastoreTokens { get; set; }
    

    }

}
