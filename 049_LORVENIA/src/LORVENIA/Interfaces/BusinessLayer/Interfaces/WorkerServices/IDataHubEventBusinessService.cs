/*
 * Declares Start, Stop and ForceSyncBuchungen, and inherits the run state from
 * IIdmBusinessBaseService. ForceSyncBuchungen returns an EnumWorkerServiceResult, and its
 * throwException parameter defaults to true.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices
{
    public interface IDataHubEventBusinessService : IIdmBusinessBaseService
    {
        void Start();

        void Stop();

        public EnumWorkerServiceResult ForceSyncBuchungen(bool throwException = true);
    }
}
