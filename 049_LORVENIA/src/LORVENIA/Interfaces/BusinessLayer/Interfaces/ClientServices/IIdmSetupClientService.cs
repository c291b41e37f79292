/*
 * Declares one call that gets the authentication logon URL from an identity-management service
 * URL.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IIdmSetupClientService
    {
        string GetAuthenticationLogonUrlV2(string idmServiceUrl);
    }
}
