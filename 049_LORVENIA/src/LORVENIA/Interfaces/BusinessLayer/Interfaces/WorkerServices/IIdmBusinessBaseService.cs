/*
 * Declares the run state that the worker interfaces inherit: whether the service is running, its
 * worker Task, and the time of its last run.
 */
using System;
using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices
{
    public interface IIdmBusinessBaseService
    {
        public bool IsRunning();

        public Task GetWorker();

        public DateTimeOffset LastRun { get; }
    }
}
