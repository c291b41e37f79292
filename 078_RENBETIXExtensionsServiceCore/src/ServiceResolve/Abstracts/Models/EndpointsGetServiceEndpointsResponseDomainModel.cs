namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models
{
    /// <summary>
    /// Response carrying the per-service endpoints; same shape as the known-endpoints response.
    /// </summary>
    public class EndpointsGetServiceEndpointsResponseDomainModel
    {
        /// <summary>
        /// Gets or sets the services.
        /// </summary>
        /// <value>The services.</value>
        public ServiceModel[] Services { get; set; }
    }
}
