/*
 * Declares deleting by device registration and auth principal; unlike Add, it takes no token and
 * returns nothing.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZutrittskontrolleManagement
{
    public interface IZkmTuercontrollerExternaltokenDeleteHandler
    {
        void Delete(RegisterDeviceModel registerDeviceModel, AuthPrincipalModel authPrincipalModel);

    }
}
