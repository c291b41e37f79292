/*
 * Contract that yields a device's authentication model, optionally forcing re-authentication,
 * along with logout and JWT validation.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IDeviceAuthenticationStateService
    {
        DeviceAuthenticationModel GetAuthenticationModel(RegisterDeviceModel registerDeviceModel, bool forceAuthentication = false);
        void Logout();
        bool ValidateJwt(string jwt);
    }
}
