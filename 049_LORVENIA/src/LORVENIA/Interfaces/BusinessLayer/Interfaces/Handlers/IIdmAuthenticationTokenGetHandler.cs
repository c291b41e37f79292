/*
 * Declares getting an authentication token string from the device registration, the auth client
 * service to use and the current JWT; forceAuthentication defaults to false.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IIdmAuthenticationTokenGetHandler
    {
        string Get(RegisterDeviceModel registerDeviceModel, IIdmAuthClientService authClientService, string currentJwt, bool forceAuthentication = false);
    }
}
