/*
 * Hosts the SIEM integration inside the agent. At initialization it locates the policy proxy, data
 * aggregator and device management controller plugins, builds the core logic with two data
 * consumers and a sender, then starts a worker task and a repeating telemetry timer. The worker
 * waits on five handles (agent shutdown, task cancellation, primary-action requests, policy
 * updates and timer ticks) and, for each wakeup, runs digest and telemetry reporting,
 * telemetry-only reporting or a policy refresh. The timer and policy-update callbacks only set
 * events, leaving the work to the worker. Initialization, delayed startup, stop and dispose are
 * serialized on one lock.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Torritix.TrustedDevice.SelCrypt;
using Torritix.TrustedDevice.SelCrypt.Interfaces;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration
{
    [Plugin("A920586F-A0E2-40A6-A254-B8E17F65A560", "SIEM Integration Plugin", Version = PluginVersion)]
    public class SiemIntegrationPlugin : TrustedDevicePluginBase, ISiemIntegrationPlugin, IDataProvider
    {
        /// <summary>
        /// The values match the positions of the handles in OnThreadStart's wakeupHandles array,
        /// because WaitAny returns an index; changing the order of either breaks the dispatch.
        /// </summary>
        private enum WakeupType
        {
            AgentStopping = 0x00,
            ThreadStopping = 0x01,
            PerformPrimaryAction = 0x02,
            PerformPolicyUpdate = 0x03,
            TelemetryRefreshTimeout = 0x04,
        }

        public const string PluginName = "SIEM Integration Plugin";
        public const string PluginVersion = "1.0";
        public new const string PluginId = "A920586F-A0E2-40A6-A254-B8E17F65A560";
        public const string PluginLogId = "SIEMINTG";
        /// <summary>
        /// Multiplied by the policy's refresh interval; for example 15 minutes becomes 900000 ms.
        /// </summary>
        private const int MinutesToMilliseconds = 60000;
        private ICancellableTaskWrapper _siemUpdateTask;

        private ISiemIntegrationLogic _coreLogic;
        private ISiemIntegrationPolicy _policy;
        /// <summary>
        /// Auto-reset events: each Set wakes the worker once and then resets, so several signals
        /// raised before the worker waits again merge into a single wakeup.
        /// </summary>
        private readonly System.Threading.AutoResetEvent PolicyUpdateEvent = new System.Threading.AutoResetEvent(false);
        private readonly System.Threading.AutoResetEvent TelemetryRefreshEvent = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// With the default AutoReset of true the timer repeats at the policy interval; its Elapsed
        /// handler runs on a thread-pool thread and only signals TelemetryRefreshEvent.
        /// </summary>
        private System.Timers.Timer TelemetryRefreshTimer { get; } = new System.Timers.Timer();

        private IDataConsumer _dataConsumer;
        private IDataConsumer _dataConsumerSummary;
        private ITrustedDevicePolicyProxy _policyPlugin;
        private readonly ISecureStorage _secureStorage;
        /// <summary>
        /// Fixed identifier for the second data consumer, separate from the consumer keyed by the
        /// plugin's own GUID.
        /// </summary>
        private readonly System.Guid _dataConsumerSummaryGuid = new System.Guid("D401716B-27F9-4B84-A684-F2DCC012EF37");

        private readonly object _syncObject = new object();

        /// <summary>
        /// Starts with a default SiemIntegrationPolicy, whose startup delay and refresh interval
        /// are the ones InitializePlugin uses if no valid policy is retrieved. The reported plugin
        /// version is the executing assembly's file version, while the API version is the
        /// PluginVersion constant.
        /// </summary>
        public SiemIntegrationPlugin(IAgent agent) :
            base(agent, new System.Guid(PluginId), logId: PluginLogId)
        {
            var fileVer = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            PluginInfo = new DaldeLix.Common.AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = fileVer,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionSiemIntegration,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true,
            };

            _secureStorage = new SecureStorage(agent, LogHelper?.Instance, libOnly: false);

            PrimaryAction = new PrimaryAction(this, TaskFactory, "SIEM Digest and Telemetry Reporting", 50);

            _policy = new SiemIntegrationPolicy();
        }

        /// <summary>
        /// Lets a caller supply the core logic; InitializePlugin then keeps it instead of building
        /// its own.
        /// </summary>
        public SiemIntegrationPlugin(IAgent agent, ISiemIntegrationLogic coreLogic) : this(agent)
        {
            _coreLogic = coreLogic;
        }

        /// <summary>
        /// If a required plugin is missing, an error is reported, the state is set to NotRunning,
        /// and the method returns before the worker or timer starts. The policy is read before the
        /// core logic is built, so the core receives the current policy, and the timer interval is
        /// set before the timer is enabled.
        /// </summary>
        public override void InitializePlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug($"InitializePlugin - (begin)");

                    _policyPlugin = GetPolicyProxy();
                    if (_policyPlugin == null)
                    {
                        PrimaryAction.LogAndReportError("Failed to locate the Policy Proxy plugin");
                        SetManagerState(ManagerState.NotRunning);
                        return;
                    }

                    // Subscribing before the first GetPolicy means an update published in between
                    // still sets PolicyUpdateEvent for the worker to pick up.
                    _policyPlugin.PolicyUpdate += OnPolicyUpdate;
                    GetPolicy();

                    if (GetDataCollector() == null)
                    {
                        PrimaryAction.LogAndReportError("Failed to locate the Data Aggregator plugin");
                        SetManagerState(ManagerState.NotRunning);
                        return;
                    }

                    var dataAggregator = GetDataAggregator();
                    _dataConsumer = dataAggregator.CreateConsumer(PluginGuid);
                    _dataConsumerSummary = dataAggregator.CreateConsumer(_dataConsumerSummaryGuid);

                    const string DeviceMgmtCtrlPluginId = "138FB697-6A19-42FD-9B52-DFD653692F39";
                    var deviceManagementController = AcquireInterfaceFromPlugin<IDeviceManagementController>(DeviceMgmtCtrlPluginId);
                    if (deviceManagementController == null)
                    {
                        PrimaryAction.LogAndReportError("Failed to locate the Device Management Controller plugin");
                        SetManagerState(ManagerState.NotRunning);
                        return;
                    }

                    // check if the agent is stopping
                    if (CancelTokenSource.IsCancellationRequested)
                    {
                        // A stop that is already under way ends initialization quietly: no error
                        // is reported and the worker is never started.
                        return;
                    }

                    // Built only when no core logic was supplied; the sender receives the device
                    // management controller located above, and the plugin shutdown token is passed
                    // in as well.
                    _coreLogic = _coreLogic ?? new SiemIntegrationLogic(LogHelper, this, GetDataCollector(), _dataConsumer, _dataConsumerSummary, new Data.SiemIntegrationDataSource(LogHelper), _policy, new Senders.SiemIntegrationSender(Agent, LogHelper, deviceManagementController), new SystemInformationFactory(LogHelper).Create(), _secureStorage, NetworkMonitor.Instance, PluginShutdownCancelToken);

                    // Only prepares itself for the first run, doesn’t start the report operations (as the delay timer will not have elapsed yet)
                    _coreLogic.InitializeCore();

                    // Start the main working thread
                    _siemUpdateTask = TaskFactory.StartTask(OnThreadStart, TaskCreationOptions.DenyChildAttach, TaskScheduler.Current, PluginShutdownCancelToken);

                    // Service is suspended to honor the startup delay time
                    SetDelayedStartNotification(System.TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));

                    // Set up the refresh timer
                    UpdateTimers();
                    // Once the timer is enabled, a later change of Interval in GetPolicy restarts
                    // the count from that moment.
                    TelemetryRefreshTimer.Elapsed += OnTelemetryRefreshTimer;
                    TelemetryRefreshTimer.Enabled = true;

                    // PluginState needs to change
                    SetManagerState(ManagerState.Idle);

                    LogHelper.LogDebug($"InitializePlugin - (end)");
                });
            }
        }

        public override void DelayedStartupNotification(CancellationToken cancellationToken)
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug($"SIEM Integration Plugin - DelayedStartupNotification called!");
                    // The idea here is to perform telemetry collection and logging DELAY time minutes after the agent installation.
                    // When telemetry is being reported for the first time, the plugin will also generate the Digests
                    PrimaryAction.PerformPrimaryAction(out var statusAction);
                    PrimaryAction.ReportStatus(statusAction.MessageType, statusAction.Message, suppressDuplicates: true);
                });
            }
        }

        /// <summary>
        /// Timers are disabled first so no new telemetry event is signalled. The worker is then
        /// cancelled and waited for, and only after that is the core stopped. The second delegate
        /// sets the Terminated state.
        /// </summary>
        public override void StopPlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("StopPlugin - (begin)");
                    SetManagerState(ManagerState.Stopping);
                    DisableTimers();

                    // cancel the task
                    _siemUpdateTask?.Cancel();

                    // cancel the plugin shutdown token
                    SetCancellation();

                    // Wait for the task to finish
                    _siemUpdateTask?.Wait();
                    // Runs after the wait, so the worker can no longer be inside a core call when
                    // the core is stopped.
                    _coreLogic?.StopCore();

                    LogHelper.LogDebug("StopPlugin - (end)");
                },
                () =>
                {
                    SetManagerState(ManagerState.Terminated);
                });
            }
        }

        // EXECUTING ON THE SIEM UPDATE THREAD
        private void OnThreadStart(CancellationToken cancellationToken)
        {
            // Loops until this task's token is cancelled or the agent shuts down. Each wakeup
            // handles one event, and exceptions are logged so that a failing report does not end
            // the loop.
            LogHelper.LogDebug("OnThreadStart - (begin)");

            SetManagerState(ManagerState.Idle);

            var wakeupHandles = new[]
            {
                PluginShutdownCancelToken.WaitHandle,   // Agent is shutting down
                cancellationToken.WaitHandle,           // Thread is going to shutdown
                PrimaryAction.PerformActionEvent,       // Plugin is requested to generate a primary action
                PolicyUpdateEvent,                      // Plugin is requested to update the policy
                TelemetryRefreshEvent,                  // It’s a scheduled task to refresh telemetry every “RefreshIntervalInMinutes” minutes
            };

            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    LogHelper.LogDebug($"Waiting for events");

                    // WaitAny returns the lowest index among the signalled handles, so the stop
                    // signals at 0 and 1 win over pending work, and a primary-action request is
                    // served before a policy update or telemetry refresh signalled at the same
                    // time.
                    var waitIndex = WaitHandle.WaitAny(wakeupHandles);

                    // Agent shutdown ends the loop too, even when this task's own token has not
                    // been cancelled.
                    if (waitIndex == (int)WakeupType.AgentStopping || waitIndex == (int)WakeupType.ThreadStopping)
                    {
                        LogHelper.LogInfo("Stop action received");
                        LogHelper.LogTrace("Skipping processing since the plugin is stopping");
                        break;
                    }

                    switch (waitIndex)
                    {
                        case (int)WakeupType.PerformPrimaryAction:
                            LogHelper.LogDebug($"Request to perform primary action received");
                            PrimaryAction.ReportStatus(PrimaryActionStatusType.Starting, $"{PrimaryAction.Description} has started by request", suppressDuplicates: true);
                            PerformMyPrimaryAction();
                            break;

                        case (int)WakeupType.TelemetryRefreshTimeout:
                            LogHelper.LogDebug($"Telemetry refresh timeout occurred");
                            // Timer wakeups report telemetry only; in this class, digests come
                            // only from the primary action.
                            _coreLogic.ReportSiemTelemetry();
                            break;

                        case (int)WakeupType.PerformPolicyUpdate:
                            LogHelper.LogDebug($"Request to perform policy update received");
                            // Runs on the worker, so a new policy reaches the core and the timer
                            // between actions rather than in the middle of one.
                            GetPolicy();
                            break;
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogException($"Exception caught in OnThreadStart", e);
                }
            }

            SetManagerState(ManagerState.Stopping);

            LogHelper.LogDebug($"OnThreadStart - (end)");
        }

        /// <summary>
        /// Digests are reported before telemetry; the digest result is serialized as indented JSON
        /// and attached to the completion status.
        /// </summary>
        private void PerformMyPrimaryAction()
        {
            LogHelper.LogDebug($"PerformMyPrimaryAction - (begin)");

            var digests = _coreLogic.ReportSiemDigests();
            _coreLogic.ReportSiemTelemetry();

            PrimaryAction.PrimaryActionCompleted(out var actionStatus);
            var results = JsonConvert.SerializeObject(digests, Formatting.Indented);
            PrimaryAction.ReportStatus(actionStatus.MessageType, actionStatus.Message, results, suppressDuplicates: true);

            LogHelper.LogDebug($"PerformMyPrimaryAction - (end)");
        }

        private void OnTelemetryRefreshTimer(object source, ElapsedEventArgs e)
        {
            // triggered when the refresh timer expires
            TelemetryRefreshEvent.Set();
        }

        private void UpdateTimers()
        {
            // For example, 60 minutes gives 3600000 ms; System.Timers.Timer rejects an interval of
            // zero or less with ArgumentException.
            TelemetryRefreshTimer.Interval = _policy.RefreshIntervalInMinutes * MinutesToMilliseconds;
        }

        private void DisableTimers()
        {
            TelemetryRefreshTimer.Enabled = false;
        }

        #region Policy Handling
        /// <summary>
        /// Only signals the worker, which then calls GetPolicy on its own thread.
        /// </summary>
        private void OnPolicyUpdate(object sender, Torritix.TrustedDevice.PolicyManager.Interfaces.GlobalPolicyUpdateEventArgs e)
        {
            PolicyUpdateEvent.Set();
        }

        /// <summary>
        /// Called from InitializePlugin and from the worker. An unavailable, missing or invalid
        /// policy leaves the current one in place. So does a policy that Equals reports as
        /// unchanged, so the timer and the core are updated only when the new policy differs.
        /// </summary>
        private void GetPolicy()
        {
            LogHelper.LogInfo("Updating policy...");

            if (!_policyPlugin.PolicyAvailable)
            {
                LogHelper.LogInfo("Policy is not available");
                return;
            }

            // Get the policy for this plugin
            var policy = _policyPlugin.GetPolicy<SiemIntegrationPolicy>(typeof(SiemIntegrationPolicy).Name);
            if (policy == null)
            {
                PrimaryAction.LogAndReportError("Failed to retrieve policy");
                return;
            }

            if (!policy.Validate(LogHelper))
            {
                PrimaryAction.LogAndReportError("Policy is invalid");
                return;
            }

            if (policy.Equals(_policy))
            {
                LogHelper.LogInfo("Policy is unchanged");
                // no action required
                return;
            }

            LogHelper.LogInfo("Successfully retrieved policy");
            _policy = policy;                       // save for later use
            _policy.LogPolicyValues(LogHelper);     // dump config for debugging

            UpdateTimers();

            // On the call from InitializePlugin the core logic is still null unless it was
            // supplied, and the new policy then reaches the core through its constructor instead.
            _coreLogic?.UpdatePolicy(_policy);

            LogHelper.LogInfo("Policy update has completed");
        }
        #endregion

        /// <summary>
        /// On-demand reporting, like DelayedStartupNotification but taken without the lock; it is
        /// ignored once shutdown has been requested.
        /// </summary>
        public void PerformSiemReporting()
        {
            InvokeFunction(() =>
            {
                // if the plugin is stopping we don't want to do LogAndReport because it's possible for it to block
                if (PluginShutdownCancelToken.IsCancellationRequested)
                {
                    LogHelper.LogDebug("PerformSiemReporting - Ignoring request due to shutdown");
                    return;
                }

                PrimaryAction.PerformPrimaryAction(out var status);
                PrimaryAction.ReportStatus(status.MessageType, status.Message, suppressDuplicates: true);
            });
        }

        #region IDisposable Support
        private bool _disposedValue; // To detect redundant calls

        /// <summary>
        /// Guarded by _disposedValue, so a second call does nothing. Managed resources are released
        /// under the same lock used by initialization and stop, so disposal waits for an
        /// InitializePlugin or StopPlugin already in progress.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    lock (_syncObject)
                    {
                        TelemetryRefreshTimer.Dispose();
                        _dataConsumer?.Dispose();
                        _dataConsumerSummary?.Dispose();
                        _coreLogic?.Dispose();

                        _secureStorage.Dispose();
                    }
                }

                _disposedValue = true;
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
