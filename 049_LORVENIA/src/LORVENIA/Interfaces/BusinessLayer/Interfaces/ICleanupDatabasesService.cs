/*
 * Extends the device cleanup contract with a fire-and-forget cleanup of all databases and a query
 * for whether that run is still active.
 */
using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ICleanupDatabasesService : ICleanupDeviceService
    {
        /// <summary>
        /// Ausführung als Task
        /// </summary>
        void CleanupAllDatabasesAsTask();

        bool IsCleanupAllRunning();
    }
}
