/*
 * Coordinates one primary action between callers and a worker through two wait events, and keeps a
 * bounded history of status reports that it forwards over IPC. PerformPrimaryAction resets the
 * completion event and signals PerformActionEvent, unless the plugin's cancellation token is
 * already set. PrimaryActionCompleted sets the completion event, which
 * WaitForPrimaryActionToComplete and IsPrimaryActionCompleted observe. ReportStatus appends to a
 * queue guarded by _syncObject, drops the oldest entries beyond MaxIpcStatusQueueSize, and
 * forwards each report through a callback found lazily from the agent. ResendQueuedNotifications
 * replays a snapshot of that queue on a background task and ends the replay with an EndOfQueue
 * marker.
 */
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Torritix.TrustedDevice.IPC
{
    public class PrimaryAction : IPrimaryAction, IDisposable
    {
        protected readonly ITrustedDevicePluginBase _plugin;
        protected readonly ITaskFactory _taskFactory;

        /// <summary>
        /// Stays null until a report finds the callback plugin; while the plugin is missing, every
        /// report repeats the lookup.
        /// </summary>
        private protected IPrimaryActionCallback _ipcPlugin;

        /// <summary>
        /// Auto-reset, so each Set releases a single waiter and the event then returns to
        /// unsignaled.
        /// </summary>
        public AutoResetEvent PerformActionEvent { get; }
        /// <summary>
        /// Manual-reset, so it stays signaled after completion until the next PerformPrimaryAction
        /// resets it, and any number of waits and polls see it.
        /// </summary>
        protected ManualResetEvent CompletedEvent { get; }
        public string Description { get; private set; }
        /// <summary>
        /// Holds reports oldest first, so its tail is the current status; it is touched only under
        /// _syncObject.
        /// </summary>
        protected readonly Queue<PrimaryActionStatus> _ipcStatusQueue;
        public int MaxIpcStatusQueueSize { get; set; }
        protected readonly object _syncObject;
        private bool _disposedValue;

        /// <summary>
        /// Lets IsPrimaryActionCompleted tell "nothing requested yet" (null) apart from "requested
        /// but not finished" (false).
        /// </summary>
        bool PrimaryActionInitiated = false;
        protected const int DefaultIpcQueueSize = 50;

        public PrimaryAction(ITrustedDevicePluginBase plugin, ITaskFactory taskFactory, string description = "Primary Action", int maxIpcQueueSize = DefaultIpcQueueSize)
        {
            _plugin = plugin ?? throw new ArgumentNullException(nameof(plugin));
            _taskFactory = taskFactory ?? throw new ArgumentNullException(nameof(taskFactory));
            Description = description;
            MaxIpcStatusQueueSize = maxIpcQueueSize;
            PerformActionEvent = new AutoResetEvent(false);
            CompletedEvent = new ManualResetEvent(false);
            _ipcStatusQueue = new Queue<PrimaryActionStatus>();
            _syncObject = new object();
        }

        public void PerformPrimaryAction(out PrimaryActionStatus primaryActionStatus)
        {
            // Reset comes before the signal so that a completion left over from an earlier run
            // cannot satisfy waits on this one.
            CompletedEvent.Reset();
            PrimaryActionInitiated = true;

            // Skip requests to perform the primary action if the agent is being shut down
            if(_plugin.CancelTokenSource.Token.IsCancellationRequested)
            {
                // CompletedEvent has already been reset, so a later wait ends through the signaled
                // cancellation handle and returns ShutDown rather than Completed.
                primaryActionStatus = new PrimaryActionStatus
                {
                    MessageType = PrimaryActionStatusType.Info,
                    Message = "Skipping request to perform the primary action since the agent is shutting down"
                };

                _plugin.LogHelper.LogInfo(primaryActionStatus.Message);
            }
            else
            {
                _plugin.LogHelper.LogTrace("Setting event to perform the primary action");
                PerformActionEvent.Set();

                primaryActionStatus = new PrimaryActionStatus
                {
                    MessageType = PrimaryActionStatusType.Info,
                    Message = "Set event to perform " + Description
                };
            }
        }

        public void PrimaryActionCompleted(out PrimaryActionStatus primaryActionStatus)
        {
            _plugin.LogHelper.LogTrace("Setting event that the primary action has been completed");
            CompletedEvent.Set();
            PrimaryActionInitiated = true;

            primaryActionStatus = new PrimaryActionStatus
            {
                MessageType = PrimaryActionStatusType.Completed,
                Message = Description + " has completed"
            };
        }

        public PrimaryActionWaitStatus WaitForPrimaryActionToComplete(int timeoutInMilliseconds = Timeout.Infinite)
        {
            _plugin.LogHelper.LogTrace("Waiting for the primary action to complete");
            // Order matters: WaitAny returns the lowest index among the signaled handles, so when
            // completion and shutdown are both signaled the result is Completed.
            WaitHandle[] waitHandles = { CompletedEvent, _plugin.CancelTokenSource.Token.WaitHandle };
            switch (WaitHandle.WaitAny(waitHandles, timeoutInMilliseconds))
            {
                case 0:
                    _plugin.LogHelper.LogTrace("Primary action completed");
                    return PrimaryActionWaitStatus.Completed;
                case 1:
                    _plugin.LogHelper.LogInfo("Skipped waiting on primary action to complete since the service is stopping");
                    return PrimaryActionWaitStatus.ShutDown;
                // On timeout WaitAny returns WaitHandle.WaitTimeout, which matches neither index 0
                // nor index 1.
                default:
                    _plugin.LogHelper?.LogInfo("Primary action timed out");
                    return PrimaryActionWaitStatus.TimedOut;
            }
        }

        public bool? IsPrimaryActionCompleted()
        {
            // WaitOne(0) tests the event without blocking.
            return PrimaryActionInitiated ? CompletedEvent.WaitOne(0) : (bool?)null;
        }

        public PrimaryActionStatus GetStatus()
        {
            PrimaryActionStatus mostRecentStatus;
            lock (_syncObject)
            {
                // Queue offers no direct access to its newest element, so the last entry of a
                // snapshot is used; an empty queue yields a freshly constructed status instead.
                var ary = _ipcStatusQueue.ToArray();
                if (ary.Length == 0)
                {
                    mostRecentStatus = new PrimaryActionStatus();
                }
                else
                {
                    mostRecentStatus = ary[ary.Length - 1];
                }
            }
            return mostRecentStatus;
        }

        public void ReportStatus(PrimaryActionStatusType primaryActionStatusType, string message, string jsonData=null, bool suppressDuplicates = true)
        {
            // Once the plugin has stopped, reports are dropped entirely and are neither queued nor
            // forwarded.
            if (_plugin.IsPluginStopped || _plugin.PluginShutdownCancelToken.IsCancellationRequested)
            {
                // Don't try to report status if the plugin is being shut down
                return;
            }

            PrimaryActionStatus ipcStatus = new PrimaryActionStatus
            {
                MessageType = primaryActionStatusType,
                Message = message,
                JsonData = jsonData
            };

            lock (_syncObject)
            {
                // GetStatus takes the same lock again; Monitor locks are reentrant, so this nested
                // acquire does not block.
                PrimaryActionStatus mostRecentStatus = GetStatus();
                // A duplicate has the same type, message and JSON text as the newest queued entry;
                // string == compares contents, not references.
                bool isStatusDuplicate = (primaryActionStatusType == mostRecentStatus.MessageType) && (message == mostRecentStatus.Message) && (jsonData == mostRecentStatus.JsonData);

                // If it's a duplicate message then don't add it to the queue
                if (!(suppressDuplicates && isStatusDuplicate))
                {
                    // Remove any old notifications for this queue at this time
                    while (_ipcStatusQueue.Count >= MaxIpcStatusQueueSize)
                    {
                        // Example: with the default size of 50 and 50 entries queued, the oldest
                        // entry is dropped here, so the count is back at 50 after the enqueue.
                        _ipcStatusQueue.Dequeue();
                    }

                    _ipcStatusQueue.Enqueue(ipcStatus);
                }
            }
            // Forwarding happens outside the lock and also for suppressed duplicates, so the
            // listener still receives repeats; only the resend history skips them.
            ReportStatus(ipcStatus);
        }

        public void LogAndReportError(string errorMsg)
        {
            _plugin.LogHelper.LogError(errorMsg);
            ReportStatus(PrimaryActionStatusType.Error, errorMsg, null, true);
        }

        public void LogAndReportException(string errorMsg, Exception ex)
        {
            _plugin.LogHelper.LogException(errorMsg, ex);
            // Json.NET serializes the exception into the status's JsonData, so the listener
            // receives its details alongside the message.
            string exceptionJson = JsonConvert.SerializeObject(ex);
            ReportStatus(PrimaryActionStatusType.Error, errorMsg, exceptionJson, true);
        }

        public void ResendQueuedNotifications()
        {
            _plugin.LogHelper.LogDebug("Received request to resend cached notfications");
            // Returns at once; the replay runs on a task from the injected factory and observes
            // the plugin's cancellation token.
            _taskFactory.StartTask(new Action<CancellationToken>(ResendQueuedNotifications), _plugin.CancelTokenSource.Token);
        }

        private void ResendQueuedNotifications(CancellationToken cancellationToken)
        {
            PrimaryActionStatus[] cachedStatusList = null;
            _plugin.LogHelper.LogDebug("Resending cached notifications - BEGIN");
            lock (_syncObject)
            {
                // The queue is copied under the lock so that the possibly slow replay does not
                // block new reports; entries added after the copy are not resent.
                cachedStatusList = _ipcStatusQueue.ToArray();
            }

            _plugin.LogHelper.LogTrace($"Resending {cachedStatusList.Length} notifications");
            foreach (var ipcStatus in cachedStatusList)
            {
                if(cancellationToken.IsCancellationRequested)
                {
                    _plugin.LogHelper.LogInfo("Aborting resend of cached notifications since the service is stopping");
                    // After this break the EndOfQueue marker below is still sent, so an aborted
                    // replay is also closed off for the receiver.
                    break;
                }

                // Mark the notification as a resend of one already sent
                ipcStatus.OriginalNotification = false;

                // Resend the queued notification
                ReportStatus(ipcStatus);
            }

            // Tells the receiver that the replay is over, even when the snapshot was empty.
            var endOfQueue = new PrimaryActionStatus { MessageType = PrimaryActionStatusType.EndOfQueue };
            ReportStatus(endOfQueue);
            _plugin.LogHelper.LogDebug("Resending cached notifications - END");
        }

        private void ReportStatus(PrimaryActionStatus ipcStatus)
        {
            if (_ipcPlugin == null)
            {
                // Looks up a fixed plugin GUID; the explicit cast throws InvalidCastException if
                // the plugin found does not implement the callback interface.
                var ipcCallback = (ISecurityCenterIPCServiceCallback)_plugin.Agent.FindPluginByGuid(new Guid("8E7D354C-0890-45A5-BC81-F5EF8105F0BF"));
                if (ipcCallback == null)
                {
                    _plugin.LogHelper.LogError("Failed to locate IPC plugin");
                    return;
                }

                // Cache _ipcPlugin since there could be multiple usages
                _ipcPlugin = new PrimaryActionCallback(ipcCallback);
            }
            // Each report is tagged with the owning plugin's GUID.
            _ipcPlugin.ReportStatus(_plugin.PluginGuid, ipcStatus);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls do nothing after the first.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    PerformActionEvent?.Dispose();
                    CompletedEvent?.Dispose();
                }
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
