/*
 * Declares a send call that takes a source string and reports its outcome as an
 * EnumWorkerServiceResult.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate
{
    public interface IFirmwareUpdateFinalProgressSendHandler
    {
        EnumWorkerServiceResult Send(string source);
    }
}
