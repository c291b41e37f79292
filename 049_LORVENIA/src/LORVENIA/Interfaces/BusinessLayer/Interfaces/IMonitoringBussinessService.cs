/*
 * Declares a monitor with Start and Stop; worker services register with it one at a time, and
 * UnregisterAll drops them all at once.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IMonitoringBussinessService
    {
        void Start();
        void Stop();
        void Register(IIdmBusinessBaseService workerBusinessService);
        void UnregisterAll();
    }
}
