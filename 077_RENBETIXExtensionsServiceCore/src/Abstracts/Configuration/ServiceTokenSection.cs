/*
 * Holds one token string per named service or web app as a plain settable configuration object
 * with no logic or validation; any property not assigned stays null, so code reading a token has
 * to handle that case.
 */
namespace RENBETIX.Extensions.ServiceCore.Abstracts.Configuration
{
    /// <summary>
    /// Konfiguration Servicetoken
    /// </summary>
    public class ServiceTokenSection
    {
        /// <summary>
        /// Names follow one pattern: the client name plus ServiceServiceToken for a service or
        /// WebAppServiceToken for a web app, so most clients appear as a pair.
        /// </summary>
        public string AuthenticationServiceServiceToken { get; set; }
        public string AuthenticationWebAppServiceToken { get; set; }
        public string NotificationServiceServiceToken { get; set; }
        public string DataConnectorServiceServiceToken { get; set; }
        public string DataConnectorWebAppServiceToken { get; set; }
        public string ZkServiceServiceToken { get; set; }
        public string ZkWebAppServiceToken { get; set; }
        public string IdmWebAppServiceToken { get; set; }
        public string IdmServiceServiceToken { get; set; }
        public string ZwServiceServiceToken { get; set; }
        public string ZwWebAppServiceToken { get; set; }
        /// <summary>
        /// This one breaks the pairing and only has a web app entry.
        /// </summary>
        public string ZwErfassungWebAppServiceToken { get; set; }
        public string ZwReportingServiceServiceToken { get; set; }
        public string PortalWebAppServiceToken { get; set; }
        public string ChatbotWebAppServiceToken { get; set; }
        public string DataHubWebAppServiceToken { get; set; }
        public string WorkflowWebAppServiceToken { get; set; }
        public string WorkflowServiceServiceToken { get; set; }
        public string IdentityProviderServiceServiceToken { get; set; }
        public string IdentityProviderWebAppServiceToken { get; set; }
    }
}
