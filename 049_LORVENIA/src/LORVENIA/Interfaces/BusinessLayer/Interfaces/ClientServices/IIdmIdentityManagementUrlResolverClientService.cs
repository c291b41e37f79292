/*
 * Declares two lookups of the authentication service: one from a given identity-management URI,
 * which returns the service model, and one with no argument, which returns a string.
 */
using IdentityManagement.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IIdmIdentityManagementUrlResolverClientService
    {
        IdmServiceModel GetAuthenticationService(Uri identityManagementServiceConnection);
        string GetAuthenticationService();
        }
}
