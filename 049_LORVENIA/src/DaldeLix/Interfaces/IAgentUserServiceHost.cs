/*
 * Contract for a plugin that hosts user processes. It sends them requests, optionally broadcast
 * and optionally throwing on failure, reports completed plugin requests through an event, and
 * stops processes per session or all at once.
 */
using System;
using DaldeLix.Common;

namespace DaldeLix.Interfaces
{
    public interface IAgentUserServiceHost : IFrameworkPlugin, IDisposable
    {
        event OnPluginRequestCompleteHandler OnPluginRequestCompleteProc;

        bool SendRequest(UserProcessRequest request, UserProcessRequestData requestData, bool broadcast = false,
            bool throwExceptions = false);

        void StopUserProcess();

        void StopUserProcess(uint sessionId);

        void StopAllUserProcesses();

        bool IsUserProcessConnected();

        bool IsUserProcessRunning(Guid userProcessMutexGuid = new Guid());

        bool IsRebootDialogActive { get; }
    }
}
