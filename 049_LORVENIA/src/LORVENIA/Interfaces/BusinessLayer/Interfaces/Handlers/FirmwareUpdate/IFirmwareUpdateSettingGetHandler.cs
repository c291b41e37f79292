/*
 * Declares a getter for the firmware update setting; the id is optional and defaults to null, so
 * callers may omit it.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate
{
    public interface IFirmwareUpdateSettingGetHandler
    {
        FirmwareUpdateSettingModel Get(Guid? id = null);
    }
}
