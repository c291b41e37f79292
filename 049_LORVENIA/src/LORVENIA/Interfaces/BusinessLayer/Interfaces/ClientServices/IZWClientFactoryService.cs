/*
 * Extends IClientFactoryService with creating an IZeitwirtschaftManagementClientService from a
 * service URL and an auth principal.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IZWClientFactoryService : IClientFactoryService
    {
        IZeitwirtschaftManagementClientService CreateZeitwirtschaftManagementClient(string idmServiceUrl, AuthPrincipalModel authPrincipalModel);
    }
}
