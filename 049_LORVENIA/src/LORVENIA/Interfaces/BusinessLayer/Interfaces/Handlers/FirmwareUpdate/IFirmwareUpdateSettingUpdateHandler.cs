/*
 * Declares an update that takes a FirmwareUpdateSettingModel and returns a model of the same type,
 * so callers can read the outcome from the returned value.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate
{
    public interface IFirmwareUpdateSettingUpdateHandler
    {
        FirmwareUpdateSettingModel Update(FirmwareUpdateSettingModel firmwareUpdateSettingModel);
    }
}
