/*
 * Declares a getter that returns a ZkmTuercontrollerModel from the ZK.Service.NSwag namespace, for
 * a device registration and an auth principal.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement
{
    public interface IZkmTuercontrollerGetHandler
    {
        ZK.Service.NSwag.ZkmTuercontrollerModel Get(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel);
    }
}
