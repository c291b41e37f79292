/*
 * Declares a getter for the firmware update state; the id is optional and defaults to null.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate
{
    public interface IFirmwareUpdateStateGetHandler
    {
        FirmwareUpdateStateModel Get(Guid? id = null);
    }
}
