/*
 * Names single services, valued 0 to 10 by declaration order, so reordering changes their numbers.
 */
namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Enums
{
	public enum ServiceTokenEnum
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
		WorkflowService,
	}
}
