/*
 * Declares adding an external token for a device registration and an auth principal; the call
 * returns a string.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement
{
    public interface IZkmTuercontrollerExternaltokenAddHandler
    {
        string Add(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel, string externalToken);
    }
}
