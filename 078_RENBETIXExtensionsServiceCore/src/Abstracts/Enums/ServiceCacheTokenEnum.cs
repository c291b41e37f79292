/*
 * Lists the keys a caller passes to IServiceCacheResolveHandler.ResolveService to select one
 * service's resolution.
 */
namespace RENBETIX.Extensions.ServiceCore.Abstracts.Enums
{
    public enum ServiceCacheTokenEnum
    {
        AuthenticationService,
        NotificationService,
        DataConnectorService,
        ZkService,
        IdmWebApp,
        IdmService,
        ZwService,
        PortalWebApp,
        ZwWebApp,
        WorkflowWebApp,
        WorkflowService
    }
}
