/*
 * Declares a profile sync worker with Start and Stop, an on-demand sync tagged by source, and the
 * time of its last run. Here throwException defaults to true.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen
{
    public interface IBerechtigungsprofilDataHubBusinessService
    {
        void Start();
        void Stop();

        EnumWorkerServiceResult SyncBerechtigungprofil(string source, bool forceSync = false, bool throwException = true);
        DateTimeOffset LastRun { get; }
    }
}
