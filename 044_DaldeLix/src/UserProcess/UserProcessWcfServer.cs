/*
 * Hosts a single-instance WCF service on a per-session named pipe and routes each incoming
 * request, with the calling client's callback channel, to a processor. Dispatcher messages are
 * deduplicated into a shared queue and drained on the thread that called Start, which a
 * manual-reset event wakes. Every other request gets its own processor, tracked in a list until it
 * raises its completion event. Start blocks until Stop sets the abort flag and signals the event;
 * it then closes the host and stops any tracked processors still running.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using DaldeLix.Common;
using DaldeLix.Common.IPC;

namespace DaldeLix.UserProcess
{

    #region proxy to Service implements latest ABI

    /// <summary>
    /// InstanceContextMode.Single sends every client call to this one object, so the queue,
    /// processor list and event are shared across all connected clients.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public sealed class UserProcessWcfServer : IUserProcessService, IDisposable
    {
        #region private data

        private readonly Log log;
        /// <summary>
        /// Pending dispatcher messages in arrival order, guarded by locking the list itself.
        /// </summary>
        private readonly List<UserRequestData> requests;
        /// <summary>
        /// Asynchronous processors not yet finished; they are added before their thread starts and
        /// removed by OnProcessComplete, always under a lock on this list.
        /// </summary>
        private readonly List<UserRequestProcessor> processors;
        /// <summary>
        /// Manual-reset event that wakes the queue loop; QueueSynchronousRequest and Stop set it.
        /// </summary>
        private readonly ManualResetEvent guiEvent;
        private readonly IUserProcess userProcess;

        /// <summary>
        /// Stop writes this flag from another thread, and the loops in Start and
        /// ProcessQueuedRequests poll it.
        /// </summary>
        private bool bAbort;

        #endregion


        #region constructor

        public UserProcessWcfServer(IUserProcess userProcess, Log log)
        {
            this.userProcess = userProcess;
            this.log = log;

            guiEvent = new ManualResetEvent(false);
            requests = new List<UserRequestData>();
            processors = new List<UserRequestProcessor>();
        }

        #endregion

        #region dispose pattern

        public void Dispose()
        {
            if (guiEvent != null) guiEvent.Dispose();
        }

        #endregion

        #region IUserProcessService: Request/Response

        public void SendRequest(UserProcessRequest request, UserProcessRequestData requestData)
        {
            // The callback channel is tied to this incoming call, so it is captured here on the
            // WCF thread rather than on a processor thread.
            var callback = OperationContext.Current.GetCallbackChannel<IUserProcessServiceCallback>();
            var data = new UserRequestData(request, requestData, callback);

            log.Debug("received SendRequest via WCF Channel for {0} message", request);
            // Only dispatcher messages are serialized through the queue loop; other request types
            // run concurrently.
            if (request == UserProcessRequest.MsgDispatcherMesage)
                QueueSynchronousRequest(data);
            else  // run the request on an asynchronous thread
                RunAsynchronousRequest(data);
        }

        #endregion

        #region public server API

        public bool IsRunning { get; private set; }

        public static string PipeName
        {
            get
            {
                var activeSessionId = Platform.Instance.GetActiveUserSessionId();
                // Appending the active session id gives each user session its own pipe address;
                // session 2, for example, yields the fixed base address followed by "-2".
                return String.Format("{0}-{1}", "net.pipe://localhost/{E65BE8BF-5ADC-42D5-BBE5-7CCE4B1FF365}", activeSessionId);
            }
        }

        public void Start()
        {
            bAbort = false;
            log.Debug("starting WCF server");

            try
            {
                // create and open the ServiceHost with a named pipe binding
                using (var host = new ServiceHost(this))
                {
                    var pipeBinding = new NetNamedPipeBinding(System.ServiceModel.NetNamedPipeSecurityMode.Transport);
                    pipeBinding.ReceiveTimeout = new TimeSpan(0, 10, 0);    // timeout after 10 minutes

                    host.AddServiceEndpoint(typeof(IUserProcessService), pipeBinding, PipeName);
                    log.Debug("opening WCF channel on {0}", PipeName);
                    host.Open();

                    // create the mutex so clients can determine the service is running, and process requests
                    // from the WCF FIFO queue
                    bool wasNew;
                    // The named mutex exists only while the queue loop runs, so clients can test
                    // for it to see that the server is accepting requests.
                    using (new Mutex(false, UserProcess.ConnectedMutexName, out wasNew))
                    {
                        IsRunning = true;
                        // ProcessQueuedRequests returns only once bAbort is set, so this loop ends
                        // with it.
                        while (!bAbort)
                            ProcessQueuedRequests();
                    }

                    // close the ServiceHost and its named Pipe
                    log.Debug("closing WCF channel on {0}", PipeName);
                    host.Close();
                    IsRunning = false;
                }
            }
            catch (Exception e)
            {
                // Exceptions from creating or opening the host, or from the loop, are logged and
                // swallowed, so Start still goes on to stop the processors.
                log.Error("exception in ServiceHost processing - {0}", e.Message);
            }

            // Stop any asynchronous processors still running
            lock (processors) {
                // The lock keeps OnProcessComplete from removing entries on other threads during
                // this enumeration.
                foreach (var p in processors)
                    p.StopThread();
            }
            
            log.Debug("stopped WCF server");
        }

        public void Stop()
        {
            // The flag is raised before the event is set, so the woken loop sees bAbort and exits.
            bAbort = true;
            guiEvent.Set();
        }

        #endregion


        #region private helpers

        private void OnProcessComplete(object sender, EventArgs e)
        {
            lock (processors) {
                // The sender is the processor that raised ProcessComplete; any other sender is
                // ignored.
                var proc = sender as UserRequestProcessor;
                if (proc != null)
                    processors.Remove(proc);
            }
        }

        private void ProcessQueuedRequests()
        {
            while (!bAbort)
            {
                log.Debug("waiting for request");
                // The event is reset before draining, so a Set that arrives while draining
                // falls through this wait again.
                guiEvent.WaitOne();
                guiEvent.Reset();
                if (bAbort)
                    break;

                // process all requests in the queue until it is empty.
                // Use a do-while loop to handle the possibility of more than
                // one event signal, and requests are added while processing - which
                // would make the wait event never fire again!
                bool fProcessedRequest;
                do
                {
                    UserRequestData req;
                    lock (requests)
                    {
                        // This peeks without removing, so the request stays visible to duplicate
                        // checks while its processor is being started.
                        req = requests.Count == 0 ? null : requests[0];
                    }
                    if (req != null)
                        new UserRequestProcessor(userProcess, req, log, false).StartThread();
                    lock (requests)
                    {
                        // When the queue was empty, req is null and this removes nothing.
                        requests.Remove(req);
                    }
                    // Draining continues while requests keep arriving; an empty peek returns to
                    // the wait.
                    fProcessedRequest = !bAbort && req != null;
                } while (fProcessedRequest);
            }
        }

        private void QueueSynchronousRequest(UserRequestData data)
        {
            lock (requests)
            {
                bool fFound = false;
                // The scan stops at the first entry that IsDuplicate matches, and the new data is
                // then dropped; the event is set either way.
                for (var n = 0; !fFound && n < requests.Count; n++)
                    fFound = requests[n].IsDuplicate(data);
                if (!fFound)
                    requests.Add(data);
            }
            guiEvent.Set();
        }

        private void RunAsynchronousRequest(UserRequestData data)
        {
            // initialize the processor and have it log the result
            var processor = new UserRequestProcessor(userProcess, data, log, true);
            // The handler is subscribed and the processor listed before its thread starts, so
            // OnProcessComplete always finds it to remove.
            processor.ProcessComplete += OnProcessComplete;
            lock(processors) {
                processors.Add(processor);
            }
            processor.StartThread();
        }

        #endregion
    }

    #endregion
}
