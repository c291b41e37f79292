namespace RENBETIX.Extensions.ClientCore.Abstracts.Models
{
    /// <summary>
    /// The settings a client builder may change before a typed client is created.
    /// </summary>
    public class HttpClientConfigurationModel
    {
        /// <summary>
        /// Base address of the service; null or empty leaves the HttpClient's address as it is.
        /// </summary>
        public string BaseAddress { get; set; }
    }
}
