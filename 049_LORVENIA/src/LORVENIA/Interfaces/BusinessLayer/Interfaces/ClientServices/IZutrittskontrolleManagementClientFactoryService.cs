/*
 * Declares one factory call that creates the access-control management client from a service URL
 * and an auth principal. Unlike the ZW factory, it does not extend IClientFactoryService.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IZutrittskontrolleManagementClientFactoryService
    {
        IZutrittskontrolleManagementClientService CreateZutrittkontrolleManagementClient(string idmServiceUrl, AuthPrincipalModel authPrincipalModel);
    }
}
