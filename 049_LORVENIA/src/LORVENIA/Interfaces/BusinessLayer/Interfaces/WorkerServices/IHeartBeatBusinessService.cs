/*
 * Declares Start, which takes the system boot time, and Stop, and inherits the run state from
 * IIdmBusinessBaseService.
 */
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices
{
    public interface IHeartBeatBusinessService : IIdmBusinessBaseService
    {
        public void Start(DateTimeOffset systemBootTime);

        public void Stop();
    }
}
