using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.WorkerServices
{
    /// <summary>
    /// Pulls the permission profile of the door controller from the DataHub, on its schedule while
    /// started and on demand.
    /// </summary>
    public interface IDataHubZKMessageBusinessService
    {
        void Start();

        void Stop();

        /// <summary>
        /// Fetches the latest permission profile and hands it to the permission service.
        /// </summary>
        /// <param name="source">Who asked for the sync, for the log.</param>
        /// <param name="forceSync">True: take the profile even when it is not newer than the last one.</param>
        /// <param name="throwException">True: a failure throws instead of returning an error result.</param>
        EnumWorkerServiceResult SyncBerechtigungprofil(string source, bool forceSync = false, bool throwException = true);
    }
}
