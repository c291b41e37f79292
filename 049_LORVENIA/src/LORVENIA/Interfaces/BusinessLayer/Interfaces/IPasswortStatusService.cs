/*
 * Declares the password status record: reading it, and adding or editing it from the time it was
 * last sent and a worker result.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IPasswortStatusService
    {
        PasswortStatusModel Get();
        PasswortStatusModel AddOrEdit(DateTimeOffset lastSended, EnumWorkerServiceResult result);
    }
}
