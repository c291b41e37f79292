/*
 * Executes one UserRequestData and reports its outcome through the request's callback. Depending
 * on the constructor flag, StartThread either runs the work on a BaseThread worker or runs it
 * inline on the caller's thread. Both paths reach DispatchRequest. There, nop gets an immediate
 * empty callback, sync and async go to the plugin with the matching PluginId, and run launches a
 * program. ProcessComplete is then raised whether or not the handling threw.
 */
using DaldeLix.Common;
using System;
using System.Diagnostics;
using System.ServiceModel;

namespace DaldeLix.UserProcess
{
    internal class UserRequestProcessor : BaseThread
    {
        #region Private Members

        private readonly IUserProcess userProcess;
        private readonly UserRequestData data;
        private readonly Log log;

        #endregion

        #region Constructors

        public UserRequestProcessor(IUserProcess userProcess, UserRequestData data, Log log, bool bThreaded) : base(null)
        {
            this.userProcess = userProcess;
            this.log = log;
            this.data = data;
            IsThreaded = bThreaded;
        }

        #endregion

        #region Events

        public event EventHandler ProcessComplete;

        #endregion

        #region Properties

        public bool IsThreaded { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// In inline mode, the caller is blocked until dispatch, the callback and ProcessComplete
        /// have all finished.
        /// </summary>
        public override void StartThread()
        {
            if (IsThreaded)
            {
                base.StartThread();
            }
            else
            {
                OnThreadStart();
            }
        }

        public override void StopThread()
        {
            if (IsThreaded)
            {
                base.StopThread();
            }
            else
            {
                OnThreadStop();
            }
        }

        protected override void OnThreadStart()
        {
            DispatchRequest();
        }

        /// <summary>
        /// This is empty because a started request runs to completion; stopping cannot interrupt
        /// DispatchRequest.
        /// </summary>
        protected override void OnThreadStop()
        {
        }

        /// <summary>
        /// If there is no callback, the result is dropped. An aborted channel is ignored silently,
        /// and any other failure is logged but not rethrown.
        /// </summary>
        private void Callback(object obj)
        {
            if (data.Callback != null)
            {
                try
                {
                    data.Callback.OnRequestComplete(data.Request, obj, data.AgentId, data.PluginMsg);
                }
                catch (CommunicationObjectAbortedException)
                {
                    //  the service host has dropped the connection
                }
                catch (Exception exc)
                {
                    log.Error("Exception in user process callback {0}", exc.ToString());
                }
            }
        }

        private void DispatchRequest()
        {
            try
            {
                switch (data.Request)
                {
                    // nop does no work but still calls back with null, so the host gets a reply.
                    case UserProcessRequest.nop:
                        Callback(null);
                        break;

                    case UserProcessRequest.sync:
                    case UserProcessRequest.async:
                        HandlePluginMessage(data);
                        break;

                    case UserProcessRequest.run:
                        // run never calls back; its only outcome is either the started process or
                        // a log entry.
                        HandleRunApp(data.Param1, data.Param2);
                        break;

                    default:
                        if (log != null)
                        {
                            log.Error("unknown user request code - {0}", data.Request.ToString());
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                log?.Error("unhandled exception in request processor for command {0} - {1}", data.Request.ToString(), e.Message);
            }

            // This is raised after every request, including ones whose handling threw, on the same
            // thread that did the work.
            if (ProcessComplete != null)
            {
                ProcessComplete(this, EventArgs.Empty);
            }
        }

        private void HandlePluginMessage(UserRequestData requestData)
        {
            // If no plugin has that id, or the plugin is not an IUserProcessPlugin, retVal stays
            // null and the host is still called back with null.
            var plugin = userProcess.FindPluginByGuid(requestData.PluginId) as IUserProcessPlugin;
            object retVal = plugin?.OnAgentRequestReceived(requestData.PluginMsg, requestData.Param1, requestData.Param2);

            Callback(retVal);
        }

        private void HandleRunApp(object p1, object p2)
        {
            var fileName = p1 as string;
            var parms = p2 as string;

            if (fileName == null)
            {
                if (log != null)
                {
                    log.Error("invalid fileName on RunApp command");
                }
                return;
            }

            // UseShellExecute must be true for the runas verb to take effect. runas asks Windows
            // to start the program elevated, which may show a consent prompt. A missing Param2
            // becomes an empty argument string.
            var proc = new ProcessStartInfo()
                       {
                           Arguments = parms ?? string.Empty,
                           UseShellExecute = true,
                           WorkingDirectory = Environment.CurrentDirectory,
                           FileName = fileName,
                           Verb = "runas"
                       };

            try
            {
                // Failures such as a missing file or a declined elevation prompt are logged rather
                // than thrown, so DispatchRequest still completes normally.
                Process.Start(proc);
            }
            catch (Exception exc)
            {
                if (log != null)
                {
                    log.Error("exception occurred attempting to run \"{0}\" - {1}", proc.FileName, exc.Message);
                }
            }
        }

        #endregion
    }
}
