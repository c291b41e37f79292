namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models
{
    /// <summary>
    /// Response carrying the services listed as known endpoints.
    /// </summary>
    public class EndpointsGetKnownEndpointsResponseDomainModel
    {
        /// <summary>
        /// Gets or sets the services.
        /// </summary>
        /// <value>The services.</value>
        public ServiceModel[] Services { get; set; }
    }
}
