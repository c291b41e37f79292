namespace RENBETIX.Extensions.ServiceCore.Abstracts.Configuration
{
    /// <summary>
    /// Konfiguration des ServiceClients
    /// </summary>
    public class KnownEndpointsSection
    {
        /// <summary>
        /// Base Url des IdentityManagementService
        /// </summary>
        public string IdentityManagementServiceConnection { get; set; }
    }
}
