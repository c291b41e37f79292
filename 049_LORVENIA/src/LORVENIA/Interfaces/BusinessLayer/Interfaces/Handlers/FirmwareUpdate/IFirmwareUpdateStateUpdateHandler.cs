/*
 * Declares an update that takes a FirmwareUpdateStateModel and returns a model of the same type.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate
{
    public interface IFirmwareUpdateStateUpdateHandler
    {
        FirmwareUpdateStateModel Update(FirmwareUpdateStateModel firmwareUpdateStateModel);
    }
}
