/*
 * Hosts CVE verification as an agent plugin. InitializePlugin finds the data collector, the BIOS
 * server plugin and the policy proxy, loads policy, builds the core logic and starts a
 * long-running worker thread that runs OnThreadStart. The worker wakes on shutdown, on
 * cancellation, on a primary-action request, on a policy-update signal, or when the policy refresh
 * interval times out, and then runs verification or reloads policy. Policy-proxy notifications
 * only set PolicyUpdateEvent, so reloads happen on the worker thread. GetPolicy clamps the refresh
 * interval and passes the policy to the core logic and the primary action. StopPlugin cancels the
 * worker and waits for it before stopping the core logic.
 */
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Events;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface;
using Torritix.TrustedDevice.TorritixBVInterface.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Torritix.TrustedDevice.IPC;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.CveVerification.Policy;
using VerificationPolicy = Torritix.TrustedDevice.Common.DataObjects.VerificationPolicy;
using PrimaryActionStatus = Torritix.TrustedDevice.Common.DataObjects.PrimaryActionStatus;
using PrimaryActionStatusType = Torritix.TrustedDevice.Common.DataObjects.PrimaryActionStatusType;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification
{
    /// <summary>
    /// The identifier in this attribute matches PluginId, which the constructor turns into the
    /// plugin GUID for the base class.
    /// </summary>
    [Plugin("9C1A8B38-CDC9-45B6-807E-F5DFFB719308", "CVE Verification Plugin", Version = "1.0")]
    public class CveVerificationPlugin : Common.DataObjects.TrustedDevicePluginBase, ICveVerificationPlugin
    {
        public const string PluginName = "CVE Verification Plugin";
        public const string PluginVersion = "1.0";
        public const string PluginId = "9C1A8B38-CDC9-45B6-807E-F5DFFB719308";
        /// <summary>
        /// Passed to the base constructor next to the plugin GUID.
        /// </summary>
        public const string PluginLogId = "CVEVERIFY";
        private const string TagName = "CVE Verification";
        private ICveVerificationLogic _cveCoreLogic;
        /// <summary>
        /// OnPolicyUpdate sets this event and the worker's WaitAny clears it when it wakes, so
        /// several updates that arrive before the worker wakes lead to a single policy reload.
        /// </summary>
        private AutoResetEvent PolicyUpdateEvent { get; } = new AutoResetEvent(false);
        private CveVerificationPolicy _policy;
        private ITrustedDevicePolicyProxy _cvePolicyPlugin;
        private IBiosServerPlugin _biosServerPlugin;
        private IWindowsEventLogger _cveWindowsEventLogger;
        private INetworkRetry _cveNetworkRetry;
        /// <summary>
        /// InitializePlugin, DelayedStartupNotification and StopPlugin all take this lock, so those
        /// lifecycle calls never overlap.
        /// </summary>
        private readonly object _cveSyncObject = new object();
        private IDriver _driver;
        private ICancellableTaskWrapper _cveVerificationUpdateTask;
        private IKernelEtwEventWrapper _kernelEtwEventWrapper;

        public CveVerificationPlugin(IAgent agent) : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            // The reported version is the file version of the executing assembly, while
            // PluginApiVersion carries the fixed PluginVersion constant.
            string pluginVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            this.PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = this.PluginGuid,
                PluginVersion = pluginVersion,
                PluginApiVersion = CveVerificationPlugin.PluginVersion,
                PluginDescription = Resources.PluginDescriptionCveVerification,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
            this.LogHelper.LogInfo("CveVerificationPlugin - (begin)");
            _cveNetworkRetry ??= new NetworkRetry(NetworkMonitor.Instance, this.LogHelper, TagName);
            _policy = new CveVerificationPolicy();
            // The policy object passed here is the initial default; GetPolicy hands each loaded
            // policy on to the primary action.
            this.PrimaryAction = new PrimaryActionNetworkRetry(this, this.TaskFactory, _cveNetworkRetry, _policy, TagName, 50);
            this.LogHelper.LogInfo("CveVerificationPlugin - (end)");
        }

        /// <summary>
        /// Constructor for unit tests.
        /// </summary>
        /// <param name="agent">The <see cref="IAgent"/> to set as the agent for the plugin.</param>
        /// <param name="coreLogic">The <see cref="ICveVerificationLogic"/> to use for mocking the core logic.</param>
        /// <param name="windowsEventLogger">The <see cref="IWindowsEventLogger"/> to use for mocking windows event logger.</param>
        /// <param name="networkRetry">The <see cref="INetworkRetry"/> to use for mocking network retry.</param>
        public CveVerificationPlugin(IAgent agent, ICveVerificationLogic coreLogic, IWindowsEventLogger windowsEventLogger, INetworkRetry networkRetry) : this(agent)
        {
            // The chained constructor has already run by this point. A null argument leaves the
            // field unset, and InitializePlugin then builds the real core logic, because it only
            // creates logic when the field is null.
            if (coreLogic != null)
            {
                _cveCoreLogic = coreLogic;
            }

            // Assigned even when null; in that case CreateWindowsEventLogger builds the
            // driver-backed logger during initialization.
            _cveWindowsEventLogger = windowsEventLogger;
            if (networkRetry != null)
            {
                _cveNetworkRetry = networkRetry;
            }
        }

public override void InitializePlugin()
{
    lock (_cveSyncObject)
    {
        this.InvokeFunction(() =>
        {
            this.LogHelper.LogInfo("InitializePlugin - (begin)");

            // Runs before the dependency checks so the logger exists before the core logic is
            // built with it.
            this.CreateWindowsEventLogger();

            // Find the data collector.
            //
            if (this.GetDataCollector() == null)
            {
                // Each missing dependency reports an error, leaves the plugin Inactive and returns
                // before the policy subscription and the worker thread are set up, so no
                // verification ever runs.
                this.PrimaryAction.LogAndReportError("Failed to locate the Data Aggregator plugin");
                this.SetManagerState(ManagerState.Inactive);
                return;
            }

            // Find the BIOS server plugin.
            //
            _biosServerPlugin = this.AcquireInterfaceFromPlugin<IBiosServerPlugin>("21D34087-15E2-430F-9B30-1E03036638ED");
            if (_biosServerPlugin == null)
            {
                this.PrimaryAction.LogAndReportError("Failed to locate the BIOS Server plugin");
                this.SetManagerState(ManagerState.Inactive);
                return;
            }

            // Find the policy manager.
            //
            _cvePolicyPlugin = this.GetPolicyProxy();
            if (_cvePolicyPlugin == null)
            {
                this.PrimaryAction.LogAndReportError("Failed to locate the Policy Proxy plugin");
                this.SetManagerState(ManagerState.Inactive);
                return;
            }

            // Subscribing before the first GetPolicy means a policy change that arrives during
            // loading still signals the worker thread later.
            _cvePolicyPlugin.PolicyUpdate += OnPolicyUpdate;
            // Loaded before the core logic is created, so the logic is built with the managed
            // policy. If loading fails, the default policy from the constructor stays in _policy.
            this.GetPolicy();

            // Initialize logic.
            //
            var systemInformationFactory = new SystemInformationFactory(this.LogHelper);
            // The null-coalescing assignment keeps any core logic injected through the test
            // constructor.
            _cveCoreLogic ??= new CveVerificationLogic(this.LogHelper, this, this.GetDataCollector(), _biosServerPlugin,
                systemInformationFactory, _cveWindowsEventLogger, (IPrimaryActionNetworkRetry)this.PrimaryAction, _policy,
                this.PluginGuid, this.CancelTokenSource.Token);
            // Core initialization finishes before the worker thread starts, so the thread's first
            // wake finds an initialized core. The delayed-start interval that follows comes from
            // the loaded policy's DelayedStartupInMinutes.
            _cveCoreLogic.InitializeCore();

            // Launch the primary action thread.
            //
            _cveVerificationUpdateTask = this.TaskFactory.StartTask(OnThreadStart, TaskCreationOptions.LongRunning, TaskScheduler.Current, this.PluginShutdownCancelToken);

            // Enable delayed-startup notification for the primary action.
            //
            this.SetDelayedStartNotification(TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));

            this.SetManagerState(ManagerState.Active);
            this.LogHelper.LogInfo("InitializePlugin - (end)");
        });
    }
}

private void CreateWindowsEventLogger()
{
    // Builds the driver-backed logger only when none was injected. An existing driver or ETW
    // wrapper is reused, and Dispose releases the driver.
    if (_cveWindowsEventLogger == null)
    {
        _driver ??= new Driver(this.LogHelper);
        _kernelEtwEventWrapper ??= new KernelEtwEventWrapper(_driver);
        _cveWindowsEventLogger = new WindowsEventLogger(null, _kernelEtwEventWrapper);
    }
}

public override void DelayedStartupNotification(CancellationToken cancellationToken)
{
    lock (_cveSyncObject)
    {
        this.InvokeFunction(() =>
        {
            this.LogHelper.LogInfo("CVE Verification Plugin - DelayedStartupNotification called!");

            // Perform primary action in case network wasn't available at startup
            //
            this.PrimaryAction.PerformPrimaryAction(out PrimaryActionStatus status);
            // Reports the status that PerformPrimaryAction returned, without any result data
            // attached.
            this.PrimaryAction.ReportStatus(status.MessageType, status.Message, null, true);
        });
    }
}

public override void StopPlugin()
{
    lock (_cveSyncObject)
    {
        this.InvokeFunction(() =>
        {
            this.LogHelper.LogInfo("StopPlugin - (begin)");
            this.SetManagerState(ManagerState.Stopping);

            // The order matters: cancel the worker task and the plugin tokens, wait for the worker
            // to leave its loop, and only then stop the core, so the core is not stopped in the
            // middle of a verification run.
            _cveVerificationUpdateTask?.Cancel();
            this.SetCancellation();
            _cveVerificationUpdateTask?.Wait();
            _cveCoreLogic?.StopCore();

            this.LogHelper.LogInfo("StopPlugin - (end)");
        }, () => { this.SetManagerState(ManagerState.Stopped); });
    }
}

        /// <summary>
        /// The main-thread processing for the plugin. This method will implement the polling interval
        /// by using <see cref="WaitHandle.WaitAny(WaitHandle[], TimeSpan)" /> and will wait for one
        /// of four possible events for the plugin:
        /// <list type="bullet">
        ///   <item><description>Stop the thread and exit</description></item>
        ///   <item><description>Refresh the policy</description></item>
        ///   <item><description>Perform primary action on request</description></item>
        ///   <item><description>Perform primary action on interval</description></item>
        /// </list>
        /// </summary>
        /// <param name="cancellationToken">The linked cancellation token for the plugin.</param>
        private void OnThreadStart(CancellationToken cancellationToken)
        {
            this.LogHelper.LogInfo("OnThreadStart - (begin)");
            this.SetManagerState(ManagerState.Active);

            // The array order must match WakeupType, because WaitAny returns the index of the
            // signalled handle. When several handles are signalled it returns the lowest index, so
            // the two stop handles win over pending work.
            var handles = new[]
            {
                this.PluginShutdownCancelToken.WaitHandle,
                cancellationToken.WaitHandle,
                this.PrimaryAction.PerformActionEvent,
                PolicyUpdateEvent
            };

            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    this.LogHelper.LogInfo("Waiting for events");
                    // The timeout is read from the policy on every pass, so a reload changes the
                    // interval from the next wait onward. For example, with RefreshIntervalInHours
                    // of 24, verification runs after 24 hours if no other event wakes the thread
                    // first.
                    var result = WaitHandle.WaitAny(handles, TimeSpan.FromHours(_policy.RefreshIntervalInHours));

                    if (result == (int)WakeupType.AgentStopping || result == (int)WakeupType.ThreadStopping)
                    {
                        this.LogHelper.LogInfo("Stop action received");
                        this.LogHelper.LogTrace("Skipping processing since the plugin is stopping");
                        break;
                    }

                    if (result == (int)WakeupType.PerformPrimaryAction)
                    {
                        this.LogHelper.LogInfo("Request to perform primary action received");
                        this.PrimaryAction.ReportStatus(PrimaryActionStatusType.Information, this.PrimaryAction.Description + " has started by request");
                        this.PerformMyPrimaryAction();
                    }
                    else if (result == (int)WaitHandle.WaitTimeout)
                    {
                        // WaitHandle.WaitTimeout is a constant that lies outside the range of
                        // array indexes, so it cannot collide with a WakeupType value.
                        this.LogHelper.LogInfo("Primary action wait timeout occurred");
                        this.PrimaryAction.ReportStatus(PrimaryActionStatusType.Information, this.PrimaryAction.Description + " has started on timer interval");
                        this.PerformMyPrimaryAction();
                    }
                    else if (result == (int)WakeupType.PerformPolicyUpdate)
                    {
                        this.LogHelper.LogInfo("Request to perform policy update received");
                        this.GetPolicy();

                        this.LogHelper.LogInfo("Invoke coupled plugin policy update");
                        // After reloading its own policy, the plugin asks the BIOS server plugin
                        // to refresh as well. An exception here is logged by the catch below and
                        // the loop keeps waiting.
                        _biosServerPlugin.UpdatePolicy();
                    }
                }
                catch (Exception ex)
                {
                    // Catching the exception keeps the worker alive, so one failed verification or
                    // reload does not stop later timer or request runs.
                    this.LogHelper.LogException("Exception caught in OnThreadStart", ex);
                }
            }

            this.SetManagerState(ManagerState.Stopping);
            this.LogHelper.LogInfo("OnThreadStart - (end)");
        }

        /// <summary>
        /// Runs on the worker thread for both timer and request wakes. It needs the core logic to
        /// exist, which InitializePlugin ensures before it starts the thread.
        /// </summary>
        private void PerformMyPrimaryAction()
        {
            this.LogHelper.LogInfo("PerformMyPrimaryAction - (begin)");

            // Get the data and upload it.
            //
            var result = _cveCoreLogic.PerformCveVerification();

            // Report the status.
            //
            this.PrimaryAction.PrimaryActionCompleted(out var status);
            // The verification result is serialized as indented JSON and attached to the
            // completion status.
            string resultJson = JsonConvert.SerializeObject(result, Formatting.Indented);
            this.PrimaryAction.ReportStatus(status.MessageType, status.Message, resultJson);
            this.LogHelper.LogInfo($"PerformMyPrimaryAction - (end)");
        }

        private void OnPolicyUpdate(object sender, GlobalPolicyUpdateEventArgs e)
        {
            // Only signals the worker thread; the reload itself runs there rather than inside this
            // handler.
            PolicyUpdateEvent.Set();
        }

        /// <summary>
        /// Returns true only when a policy was retrieved and applied. Called from InitializePlugin
        /// and from the worker thread when PolicyUpdateEvent fires.
        /// </summary>
        public bool GetPolicy()
        {
            return this.InvokeFunction(() =>
            {
                this.LogHelper.LogInfo("Updating policy...");

                // Verify the policy is available. If it is not, then we cannot enforce the action.
                //
                if (!_cvePolicyPlugin.PolicyAvailable)
                {
                    // Returning false leaves the current _policy and the core logic's policy
                    // unchanged.
                    this.LogHelper.LogInfo("Policy is not available");
                    return false;
                }

                // Process policy values...
                //
                var newPolicy = _cvePolicyPlugin.GetPolicy<CveVerificationPolicy>("CveVerificationPolicy");
                if (newPolicy == null)
                {
                    this.PrimaryAction.LogAndReportError("Failed to retrieve policy");
                    return false;
                }

                this.LogHelper.LogInfo("Successfully retrieved policy");

                // _policy and newPolicy now refer to the same object, so the clamping below also
                // reaches the core logic and the primary action that receive it.
                _policy = newPolicy;

                // Example: a configured interval of 1 with a minimum of 4 becomes 4.
                if (_policy.RefreshIntervalInHours < _policy.MinimumRefreshIntervalInHours)
                {
                    this.LogHelper.LogInfo(
                        $"Configured refresh interval {_policy.RefreshIntervalInHours} is below policy minimum {_policy.MinimumRefreshIntervalInHours}. Using policy minimum for refresh interval.");
                    _policy.RefreshIntervalInHours = _policy.MinimumRefreshIntervalInHours;
                }

                // Example: an interval of 48 with a maximum of 24 becomes 24. This check runs
                // second, so it decides the value when the minimum is above the maximum.
                if (_policy.RefreshIntervalInHours > _policy.MaximumRefreshIntervalInHours)
                {
                    this.LogHelper.LogInfo(
                        $"Configured refresh interval {_policy.RefreshIntervalInHours} is above policy maximum {_policy.MaximumRefreshIntervalInHours}. Using policy maximum for refresh interval.");
                    _policy.RefreshIntervalInHours = _policy.MaximumRefreshIntervalInHours;
                }

                this.LogHelper.LogInfo("Successfully retrieved policy");
                _policy = newPolicy;
                _policy.LogPolicyValues(this.LogHelper);
                // The core logic is null when this runs from InitializePlugin, because it is
                // created afterwards, so the primary action is given the policy here as well.
                _cveCoreLogic?.UpdatePolicy(newPolicy);
                (this.PrimaryAction as IPrimaryActionNetworkRetry)?.UpdatePolicy(_policy);

                this.LogHelper.LogInfo("Policy update has completed");
                return true;
            });
        }

        /// <summary>
        /// Public request entry point. It does not run verification itself; it hands the request to
        /// the primary action and reports the status it returns.
        /// </summary>
        public void PerformCveVerification()
        {
            this.InvokeFunction(() =>
            {
                // Requests that arrive during shutdown are dropped rather than passed on.
                if (this.PluginShutdownCancelToken.IsCancellationRequested)
                {
                    this.LogHelper.LogInfo("PerformCveVerification - Ignoring request due to shutdown");
                    return;
                }

                // Post the request on the queue.
                //
                this.PrimaryAction.PerformPrimaryAction(out PrimaryActionStatus status);
                this.PrimaryAction.ReportStatus(status.MessageType, status.Message);
            });
        }

        protected override void Dispose(bool disposing)
        {
            // Guards against a second Dispose. Managed resources are released only when disposing
            // is true, while base.Dispose runs on every call.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    if (_cveNetworkRetry != null)
                    {
                        ((IDisposable)_cveNetworkRetry).Dispose();
                        _cveNetworkRetry = null;
                    }

                    ((IDisposable)_driver)?.Dispose();
                    _driver = null;
                }

                _disposedValue = true;
            }

            base.Dispose(disposing);
        }

        private bool _disposedValue;

        /// <summary>
        /// The values are positions in the handles array built in OnThreadStart, so reordering
        /// either one breaks the dispatch.
        /// </summary>
        private enum WakeupType
        {
            AgentStopping = 0,
            ThreadStopping,
            PerformPrimaryAction,
            PerformPolicyUpdate,
        }
    }
}
