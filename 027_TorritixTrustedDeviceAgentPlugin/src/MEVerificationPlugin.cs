namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using DaldeLix.Common;
    using DaldeLix.Common.Annotations;
    using DaldeLix.Interfaces;
    using Torritix.TrustedDevice.Agent.Plugin.MEVerification.Interfaces;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.DataObjects;
    using Torritix.TrustedDevice.Common.Enums;
    using Torritix.TrustedDevice.Common.Events;
    using Torritix.TrustedDevice.Common.Factory;
    using Torritix.TrustedDevice.Common.Helpers;
    using Torritix.TrustedDevice.Common.Interfaces;
    using Torritix.TrustedDevice.TorritixBVInterface;
    using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
    using Torritix.TrustedDevice.IPC;
    using Torritix.TrustedDevice.PolicyManager.Interfaces;
    using Newtonsoft.Json;

    /// <summary>
    /// Class that implements the Intel ME Verification Plugin.
    /// </summary>
    [Plugin("CB18BDDF-94DD-44E1-84CB-69912CBBC9A3", "ME Verification Plugin", Version = PluginVersion)]
    public class MEVerificationPlugin : TrustedDevicePluginBase, IMEVerificationPlugin
    {
        /// <summary>
        /// Plugin name.
        /// </summary>
        public const string PluginName = "ME Verification Plugin";

        /// <summary>
        /// Plugin Version.
        /// </summary>
        public const string PluginVersion = "1.0";

        /// <summary>
        /// Plugin GUID.
        /// </summary>
        public const string PluginId = "CB18BDDF-94DD-44E1-84CB-69912CBBC9A3";

        /// <summary>
        /// Plugin Log Id.
        /// </summary>
        public const string PluginLogId = "MEVERIFY";

        /// <summary>
        /// Tag Name for Network Retry purpose
        /// </summary>
        private const string TagName = "Intel ME Verification";

        /// <summary>
        /// Event objects that we can wait for in our thread.
        /// </summary>
        private enum WakeupType
        {
            /// <summary>
            /// Each value is the index of its wait handle in the array built in OnThreadStart, and
            /// WaitAny returns that index. The two orders must match.
            /// </summary>
            AgentStopping = 0,                      // Time to exit
            ThreadStopping = AgentStopping + 1,     // Just this thread should exit
            PerformPrimaryAction = ThreadStopping + 1, // PerformCurrentAction is ready to go
            PerformPolicyUpdate = PerformPrimaryAction + 1, // Time to update the plugin's policy
        }

        /// <summary>
        /// The an event that the thread will sleep while waiting for policy updates.
        /// </summary>
        private AutoResetEvent PolicyUpdateEvent { get; } = new AutoResetEvent(false);

        /// <summary>
        /// Local reference to the core logic (using the interface).
        /// </summary>
        private IMEVerificationLogic _coreLogic;

        /// <summary>
        /// Local policy object.
        /// </summary>
        private Policy.MEVerificationPolicy _policy;

        /// <summary>
        /// Reference to Intel ME Server Plugin.
        /// </summary>
        private IMEServerPlugin _meServerPlugin;

        /// <summary>
        /// Reference to the Policy Plugin object.
        /// </summary>
        private ITrustedDevicePolicyProxy _policyPlugin;

        /// <summary>
        /// Reference to the Window Event Logger object.
        /// </summary>
        private IWindowsEventLogger _windowsEventLogger;

        /// <summary>
        ///  networkRetry is instantiated here as a network event monitor
        ///  that is 1) triggered at plugin creation time, and 2) to allow replacement with dependency injection
        ///  at a later date if we continue to use this code pattern
        /// </summary>
        private INetworkRetry _networkRetry;

        /// <summary>
        /// Referernce to the TorritixBV Driver interface
        /// </summary>
        private IDriver _driver;

        /// <summary>
        /// Kernel ETW Event Wrapper object
        /// </summary>
        private IKernelEtwEventWrapper _kernelEtwEventWrapper;

        /// <summary>
        /// A label used to synchronize the different threads created in this plugin,
        /// keeping data stores coherent and data consumers from hitting data that's
        /// currently half updated (invalid).
        /// </summary>
        private readonly object _syncObject = new object();

        /// <summary>
        /// The task that does the work.
        /// </summary>
        private ICancellableTaskWrapper _meVerifyUpdateTask;

        // To detect redundant calls to the Dispose method
        private bool _disposedValue;

        /// <summary>
        /// Initializes a new instance of the MEVerificationPlugin class.
        /// </summary>
        /// <param name="agent">An object that implements the IAgent interface.</param>
        public MEVerificationPlugin(IAgent agent)
            : base(agent, Guid.Parse(PluginId), null, PluginLogId)
        {
            // The version reported to the agent is the assembly file version. PluginVersion is
            // reported separately as the API version.
            string pluginAssemblyVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = pluginAssemblyVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionMEVerification,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true,
            };

            // A retry object injected earlier is kept. Otherwise a network-backed one is created,
            // and PrimaryAction below is bound to it.
            _networkRetry = _networkRetry ?? new NetworkRetry(NetworkMonitor.Instance, LogHelper, TagName);
            // Default policy values are in force until GetPolicy succeeds. These defaults set the
            // startup delay and the wait interval if policy never arrives.
            _policy = new Policy.MEVerificationPolicy();

            // PrimaryAction receives this _networkRetry instance. If the test constructor later
            // replaces the field, PrimaryAction still holds the original object.
            PrimaryAction = new PrimaryActionNetworkRetry(this, TaskFactory, _networkRetry, _policy, TagName);
        }

        /// <summary>
        /// This constructor is used for unit testing, allowing us to inject a core logic object.
        /// </summary>
        /// <param name="agent">Plug-in agent through which core services can be accessed.</param>
        /// <param name="coreLogic">Core logic object to inject.</param>
        /// <param name="windowsEventLogger">Windows event logger.</param>
        /// <param name="networkRetry">Network retry object</param>
        public MEVerificationPlugin(IAgent agent, IMEVerificationLogic coreLogic, IWindowsEventLogger windowsEventLogger, INetworkRetry networkRetry)
            : this(agent)
        {
            // A null coreLogic is ignored, so InitializePlugin builds the real logic object later.
            if (coreLogic != null)
            {
                _coreLogic = coreLogic;
            }

            // A null logger is allowed here, because CreateWindowsEventLogger builds a default one
            // during initialization.
            _windowsEventLogger = windowsEventLogger;

            if (networkRetry != null)
            {
                _networkRetry = networkRetry;
            }
        }

        /// <summary>
        /// This is the main plugin start function. We locate the MEServerPlugin and MEDriverPlugin
        /// and grab a reference to each. We locate the policy object and register for updates. We start
        /// the worker thread and pass it a timeout used for performing the verification.
        /// </summary>
        public override void InitializePlugin()
        {
            // The whole start-up runs under the sync lock, so StopPlugin and
            // DelayedStartupNotification cannot interleave with a half-finished initialization.
            lock (_syncObject)
            {
                InvokeFunction(
                    () =>
                    {
                        LogHelper.LogDebug("InitializePlugin - (begin)");

                        // The event logger must exist before the core logic is constructed,
                        // because that constructor rejects a null logger.
                        CreateWindowsEventLogger();

                        // Get reference to the Data Collector interface
                        if (GetDataCollector() == null)
                        {
                            PrimaryAction.LogAndReportError("Failed to locate the Data Aggregator plugin");
                            SetManagerState(ManagerState.Error);
                            return;
                        }
                        else
                        {
                            // Each dependency is looked up by its fixed GUID. If any is missing,
                            // the plugin is put into the Error state and is not started, so no
                            // worker thread is created.
                            _meServerPlugin = (IMEServerPlugin)Agent.FindPluginByGuid(new Guid("75191506-9022-482A-889D-B2F0E4C70D8B"));
                            if (_meServerPlugin == null)
                            {
                                PrimaryAction.LogAndReportError("Failed to locate the ME Server plugin");
                                SetManagerState(ManagerState.Error);
                                return;
                            }

                            var meDriverPlugin = (IMEDriverPlugin)Agent.FindPluginByGuid(new Guid("5535CA0E-D09C-4853-A5DA-9A2D868FC96A"));
                            if (meDriverPlugin == null)
                            {
                                PrimaryAction.LogAndReportError("Failed to locate the ME Driver plugin");
                                SetManagerState(ManagerState.Error);
                                return;
                            }

                            _policyPlugin = GetPolicyProxy();
                            if (_policyPlugin == null)
                            {
                                PrimaryAction.LogAndReportError("Failed to locate the Policy Proxy plugin");
                                SetManagerState(ManagerState.Error);
                                return;
                            }

                            // The handler is subscribed before the first GetPolicy call, so an
                            // update that arrives during the call is still caught by the next
                            // wake-up.
                            _policyPlugin.PolicyUpdate += OnPolicyUpdate;
                            GetPolicy();

                            var systemInformationFactory = new SystemInformationFactory(LogHelper);

                            // An injected core logic is kept. Otherwise the logic is built after
                            // GetPolicy, so it receives the current _policy and shares the
                            // plugin's cancellation token.
                            _coreLogic ??= new MEVerificationLogic(LogHelper, this, GetDataCollector(), _meServerPlugin, meDriverPlugin, systemInformationFactory, _windowsEventLogger, (IPrimaryActionNetworkRetry)PrimaryAction, _policy, CancelTokenSource.Token, PluginGuid);
                            _coreLogic.InitializeCore();

                            // Start up the plugin thread.
                            _meVerifyUpdateTask = TaskFactory.StartTask(
                                (cancellation) => { OnThreadStart(cancellation); },
                                TaskCreationOptions.LongRunning,
                                TaskScheduler.Current,
                                PluginShutdownCancelToken);

                            // The first verification is triggered by the delayed start
                            // notification, not by the worker thread. The delay comes from
                            // whatever policy GetPolicy managed to load.
                            SetDelayedStartNotification(TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));
                            SetManagerState(ManagerState.Active);
                            LogHelper.LogDebug("InitializePlugin - (end)");
                        }
                    });
            }
        }

        /// <summary>
        /// This method initializes the windows event logger for this plugin
        /// </summary>
        private void CreateWindowsEventLogger()
        {
            if (_windowsEventLogger == null)
            {
                // Each part of the default logger chain is created only if it is not already
                // present. The driver created here is disposed in Dispose.
                _driver ??= new Driver(LogHelper);

                _kernelEtwEventWrapper ??= new KernelEtwEventWrapper(_driver);

                _windowsEventLogger = new WindowsEventLogger(null, _kernelEtwEventWrapper);
            }
        }

        /// <summary>
        /// Delayed startup notification callback.
        /// </summary>
        /// <param name="cancellationToken">Overall cancellation token, provided, but not used, because this method is a
        /// void method, so there is no non-asynchronous way for it to be cancelled.</param>
        public override void DelayedStartupNotification(CancellationToken cancellationToken)
        {
            lock (_syncObject)
            {
                InvokeFunction(
                    () =>
                    {
                        LogHelper.LogDebug("ME Verification Plugin - DelayedStartupNotification called!");

                        // Perform Primary Action if necessary
                        PrimaryAction.PerformPrimaryAction(out PrimaryActionStatus status);
                        // This reports the status of the trigger request. The verification itself
                        // runs on the worker thread when PerformActionEvent is signalled.
                        PrimaryAction.ReportStatus(status.MessageType, status.Message);
                    });
            }
        }

        /// <summary>
        /// Here, we tell the worker thread to shut down and wait for it to do so.
        /// </summary>
        public override void StopPlugin()
        {
            // The child plugins are cancelled first, so a server request that is in progress can
            // return. Only then does the worker thread get cancelled and waited on, because Wait
            // could otherwise block on that request.
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("StopPlugin - (begin)");
                    SetManagerState(ManagerState.Stopping);

                    LogHelper?.LogDebug("StopPlugin - Stopping the child MEServerPluginGuid");
                    ITrustedDevicePluginBase meServerPlugin = Agent.FindPluginByGuid(new Guid("75191506-9022-482A-889D-B2F0E4C70D8B")) as ITrustedDevicePluginBase;
                    LogHelper?.LogDebug($"StopPlugin - MEServerPluginGuid query returns {(meServerPlugin == null ? "failure" : "success")}");
                    meServerPlugin?.SetCancellation();
                    LogHelper?.LogDebug("StopPlugin - MEServerPluginGuid Cancellation performed");

                    LogHelper?.LogDebug("StopPlugin - Stopping the child MEDriverPluginGuid");
                    ITrustedDevicePluginBase meDriverPlugin = Agent.FindPluginByGuid(new Guid("5535CA0E-D09C-4853-A5DA-9A2D868FC96A")) as ITrustedDevicePluginBase;
                    LogHelper?.LogDebug($"StopPlugin - MEDriverPluginGuid query returns {(meDriverPlugin == null ? "failure" : "success")}");
                    meDriverPlugin?.SetCancellation();
                    LogHelper?.LogDebug("StopPlugin - MEDriverPluginGuid Cancellation performed");

                    _meVerifyUpdateTask?.Cancel();
                    _meVerifyUpdateTask?.Wait();

                    // The core logic is stopped only after the worker thread has ended, so no
                    // verification can publish into a data source that has been removed.
                    _coreLogic?.StopCore();

                    LogHelper.LogDebug("StopPlugin - (end)");
                },
                () =>
                {
                    // This second callback sets the Inactive state. From how InvokeFunction is
                    // called, it appears to run after the stop steps; the shown code does not
                    // settle whether it also runs when an earlier step throws.
                    SetManagerState(ManagerState.Inactive);
                }
                );
            }
        }

        /// <summary>
        /// Implements the thread start function.
        /// </summary>
        /// <param name="cancellationToken">The token to cancel this thread.</param>
        private void OnThreadStart(CancellationToken cancellationToken)
        {
            LogHelper.LogDebug("OnThreadStart - (begin)");
            SetManagerState(ManagerState.Active);

            // The order of this array must match WakeupType. If two handles are signalled
            // together, WaitAny returns the lowest index, so the stop handles take priority.
            var waitArray = new WaitHandle[]
            {
                    PluginShutdownCancelToken.WaitHandle,    // AgentStopping              = 0x00
                    cancellationToken.WaitHandle,            // ThreadStopping             = 0x01
                    PrimaryAction.PerformActionEvent,        // PerformPrimaryAction       = 0x02
                    PolicyUpdateEvent,                       // PerformPolicyUpdate        = 0x03
            };

            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    LogHelper.LogDebug($"Waiting for events");
                    // The timeout is read again on every loop pass, so a new refresh interval
                    // takes effect on the next wait. For example, an interval of 24 means a
                    // verification every 24 hours when nothing else wakes the thread.
                    int wakeupReason = WaitHandle.WaitAny(waitArray, TimeSpan.FromHours(_policy.RefreshIntervalInHours));

                    // Now find out why we woke up.
                    if (wakeupReason == (int)WakeupType.AgentStopping || wakeupReason == (int)WakeupType.ThreadStopping)
                    {
                        // Time to exit
                        LogHelper.LogInfo($"Stop action received");
                        LogHelper.LogTrace($"Skipping processing since the plugin is stopping");
                        break;
                    }
                    else if (wakeupReason == (int)WakeupType.PerformPrimaryAction)
                    {
                        // It's time to perform the primary activity
                        LogHelper.LogDebug($"Request to perform primary action received");
                        PrimaryAction.ReportStatus(PrimaryActionStatusType.InProgress, $"{PrimaryAction.Description} has started by request");
                        PerformMyPrimaryAction();
                    }
                    else if (wakeupReason == (int)WaitHandle.WaitTimeout)
                    {
                        LogHelper.LogDebug($"Primary action wait timeout occurred");
                        PrimaryAction.ReportStatus(PrimaryActionStatusType.InProgress, $"{PrimaryAction.Description} has started on timer interval");
                        PerformMyPrimaryAction();
                    }
                    else if (wakeupReason == (int)WakeupType.PerformPolicyUpdate)
                    {
                        // It's time to update the plugin's policy
                        LogHelper.LogDebug($"Request to perform policy update received");
                        GetPolicy();
                        LogHelper.LogInfo($"Invoke coupled plugin policy update");
                        // The server plugin is told to refresh its policy even when GetPolicy kept
                        // the old one.
                        _meServerPlugin.UpdatePolicy();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and the loop continues, so one failed verification
                    // does not stop periodic checks. Only cancellation ends the loop.
                    LogHelper.LogException($"Exception caught in {nameof(OnThreadStart)}", ex);
                }
            }

            SetManagerState(ManagerState.Stopping);
            LogHelper.LogDebug("OnThreadStart - (end)");
        }

        /// <summary>
        /// Perform Verification and send results to the Management Console.
        /// </summary>
        private void PerformMyPrimaryAction()
        {
            LogHelper.LogDebug("PerformMyPrimaryAction - (begin)");

            IMEVerificationResult result = _coreLogic.PerformMEVerification();
            // The action is marked complete before the report is sent, so the status it returns is
            // the one attached to the serialized result.
            PrimaryAction.PrimaryActionCompleted(out PrimaryActionStatus status);

            // Send result to Management Console.
            string resultString = JsonConvert.SerializeObject(result, Formatting.Indented);
            PrimaryAction.ReportStatus(status.MessageType, status.Message, resultString);

            LogHelper.LogDebug("PerformMyPrimaryAction - (end)");
        }

        /// <summary>
        /// We register for policy updates. This is the callback triggered when the update is available.
        /// We simply set the PolicyUpdateEvent to wake up the worker thread.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnPolicyUpdate(object sender, GlobalPolicyUpdateEventArgs e)
        {
            // Wake up thread to do the policy update
            PolicyUpdateEvent.Set();
        }

        /// <summary>
        /// Get the latest policy update.
        /// </summary>
        private void GetPolicy()
        {
            LogHelper.LogInfo($"Updating policy...");

            // Check to make sure policy is available yet
            if (!_policyPlugin.PolicyAvailable)
            {
                LogHelper.LogInfo($"Policy is not available");
                return;
            }

            // Get policy
            Policy.MEVerificationPolicy retrievedPolicy = _policyPlugin.GetPolicy<Policy.MEVerificationPolicy>("MEVerificationPolicy");
            if (retrievedPolicy == null)
            {
                PrimaryAction.LogAndReportError("Failed to retrieve policy");
                return;
            }

            // Validate policy
            List<ValidationResult> validationResults = retrievedPolicy.Validate(null).ToList();
            if (validationResults.Count > 0)
            {
                foreach (ValidationResult result in validationResults)
                {
                    LogHelper.LogError(result.ErrorMessage);
                }

                LogHelper.LogError("Policy is invalid");
                return;
            }
            else if (retrievedPolicy.Equals(_policy))
            {
                LogHelper.LogInfo($"Policy is unchanged");
                return;
            }

            // Bound policy
            if (retrievedPolicy.RefreshIntervalInHours < retrievedPolicy.MinimumRefreshIntervalInHours)
            {
                LogHelper.LogInfo($"Configured refresh interval {retrievedPolicy.RefreshIntervalInHours} is below policy minimum {retrievedPolicy.MinimumRefreshIntervalInHours}. Using policy minimum for refresh interval.");
                retrievedPolicy.RefreshIntervalInHours = retrievedPolicy.MinimumRefreshIntervalInHours;
            }

            if (retrievedPolicy.RefreshIntervalInHours > retrievedPolicy.MaximumRefreshIntervalInHours)
            {
                LogHelper.LogInfo($"Configured refresh interval {retrievedPolicy.RefreshIntervalInHours} is above policy maximum {retrievedPolicy.MaximumRefreshIntervalInHours}. Using policy maximum for refresh interval.");
                retrievedPolicy.RefreshIntervalInHours = retrievedPolicy.MaximumRefreshIntervalInHours;
            }

            LogHelper.LogInfo($"Successfully retrieved policy");
            // The new interval is read on the worker's next wait. The startup delay is read only
            // once, during InitializePlugin.
            _policy = retrievedPolicy;
            _policy.LogPolicyValues(LogHelper);
            // A null check is needed here, because the first GetPolicy call runs during
            // initialization before the core logic may exist.
            _coreLogic?.UpdatePolicy(retrievedPolicy);
            (PrimaryAction as IPrimaryActionNetworkRetry)?.UpdatePolicy(_policy);

            LogHelper.LogInfo($"Policy update has completed");
        }

        /// <summary>
        /// Method to perform the one-shot verification performed upon completion
        /// of an Intel ME update action.
        /// </summary>
        public void PerformMEVerification()
        {
            InvokeFunction(() =>
            {
                // Requests that arrive during shutdown are dropped, so a network change or an
                // update completion cannot start work after stop has begun.
                if (PluginShutdownCancelToken.IsCancellationRequested)
                {
                    LogHelper.LogDebug($"PerformMEVerification - Ignoring request due to shutdown");
                    return;
                }

                PrimaryAction.PerformPrimaryAction(out PrimaryActionStatus status);
                PrimaryAction.ReportStatus(status.MessageType, status.Message);
            });
        }

        /// <summary>
        /// This callback runs when a network state change occurs and triggers a new verification
        /// each time this event occurs
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="args">event args</param>
        private void NetworkReconnectCallback(object sender, EventArgs args)
        {
            LogHelper.LogInfo("Performing verification again after a network change");
            this.PerformMEVerification();
        }

        /// <summary>
        /// Dispose the object resources.
        /// </summary>
        /// <param name="disposing">should managed resources be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Fields are set to null after disposal, so a later call does not dispose them
                    // twice. The _disposedValue flag also guards against repeated calls.
                    if (_networkRetry != null)
                    {
                        _networkRetry.Dispose();
                        _networkRetry = null;
                    }

                    _driver?.Dispose();
                    _driver = null;
                }

                _disposedValue = true;
            }

            // The base class is always called, even when this object was already disposed, so its
            // own logic must handle repeated calls.
            base.Dispose(disposing);
        }
    }
}
