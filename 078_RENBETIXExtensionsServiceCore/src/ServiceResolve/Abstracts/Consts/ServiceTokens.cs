/*
 * Defines versioned string tokens of the form Area.Kind.vN, one for each web app and service,
 * shaped to match the serviceToken strings taken by IServiceCache and IServiceResolveHandler.
 * Because they are const, their values are copied into calling assemblies at build time, so
 * callers must be rebuilt after a value changes.
 */
namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Consts
{
    public static class ServiceTokens
    {
        public const string AuthenticationWebApp = "Authentication.WebApp.v1";
        public const string AuthenticationService = "Authentication.Service.v1";

        public const string IdmWebApp = "IdentityManagement.WebApp.v1";
        public const string IdmService = "IdentityManagement.Service.v1";

        public const string DataConnectorWebApp = "DataConnector.WebApp.v1";
        public const string DataConnectorService = "DataConnector.Service.v1";

        public const string DataHubWebApp = "DataHub.WebApp.v1";

        public const string NotificationService = "Notification.Service.v1";

        public const string IdentityProviderWebApp = "IdentityProvider.WebApp.v1";
        public const string IdentityProviderService = "IdentityProvider.Service.v1";

        public const string ZwWebApp = "ZW.Management.WebApp.v1";
        /// <summary>
        /// Ends in v2 rather than v1 and shares the ZW prefix with ZwWebApp, so it is a distinct
        /// token.
        /// </summary>
        public const string ZeWebApp = "ZW.Erfassung.WebApp.v2";
        public const string ZwService = "ZW.Service.v1";

        public const string ZkWebApp = "ZK.Management.WebApp.v1";
        public const string ZkService = "ZK.Service.v1";

        public const string WorkflowWebApp = "Workflow.WebApp.v1";
        public const string WorkflowService = "Workflow.Service.v1";

        public const string PortalWebApp = "Portal.WebApp.v1";

        /// <summary>
        /// Holds only AuthenticationService; no other token defined here is in this array.
        /// </summary>
        public static readonly string[] KnownEndpoints =
        {
            AuthenticationService
        };
    }
}
