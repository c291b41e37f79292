/*
 * Authentication contract with the same model lookup and JWT check as the state service, but
 * without logout.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IDeviceAuthenticationV2Service
    {
        DeviceAuthenticationModel GetAuthenticationModel(RegisterDeviceModel registerDeviceModel, bool forceAuthentication = false);
        bool ValidateJwt(string jwt);
    }
}
