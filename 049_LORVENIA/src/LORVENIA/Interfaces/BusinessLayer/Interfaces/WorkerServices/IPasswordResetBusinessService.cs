/*
 * Declares Start and Stop plus a call that gets the password reset message from the data hub for a
 * source. force defaults to false and throwException to true, and the result is an
 * EnumWorkerServiceResult.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.WorkerServices
{
    public interface IPasswordResetBusinessService : IIdmBusinessBaseService
    {
        public void Start();

        public void Stop();

        public EnumWorkerServiceResult GetPasswordResetMessageFromDataHub(string source, bool force = false, bool throwException = true);

        DateTimeOffset LastRun { get; }
    }
}
