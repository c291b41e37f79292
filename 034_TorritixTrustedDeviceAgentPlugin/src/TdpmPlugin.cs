using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.TDPM.DataObjects;
using Torritix.TrustedDevice.Agent.Plugin.TDPM.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.TDPM.Policy;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.TDPM
{
    /// <summary>
    /// Trusted Device Plugin Manager: for each plug-in of its policy (TdpmPolicy) a controller finds the plug-in,
    /// starts it within its timeout and follows its state; a required plug-in that fails is stopped and started
    /// again, at most MaximumNumberOfRestarts times. Optional plug-ins that are absent are skipped.
    /// </summary>
    [Plugin(PluginId, PluginName, Version = PluginVersion)]
    public class TdpmPlugin : TrustedDevicePluginBase
    {
        public const string PluginId = TdpmPluginId;
        public const string PluginName = "Trusted Device Plugin Manager";
        public const string PluginVersion = "1.0";
        private const string PluginLogId = "TDPM";

        private readonly object _syncObject = new object();
        private readonly List<ITdpmPluginController> _controllers = new List<ITdpmPluginController>();
        /// <summary>
        /// Restart count per controller. It starts at zero when the controller is created and is
        /// never reset here.
        /// </summary>
        private readonly Dictionary<ITdpmPluginController, int> _restarts = new Dictionary<ITdpmPluginController, int>();
        private TdpmPolicy _policy;
        private ICancellableTaskWrapper _startTask;

        public TdpmPlugin(IAgent agent) : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion ?? PluginVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = PluginName,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
        }

        /// <summary>
        /// The controllers of the policy's plug-ins, in policy order.
        /// </summary>
        public IReadOnlyList<ITdpmPluginController> Controllers
        {
            get
            {
                lock (_syncObject)
                {
                    // Returns a copy, so callers and the start task iterate without holding the
                    // lock.
                    return _controllers.ToList();
                }
            }
        }

        public override void InitializePlugin()
        {
            // Held until the start task is launched, so the task's first Controllers read waits
            // for every controller.
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    var policyProxy = GetPolicyProxy();
                    // No policy proxy, or no policy available, is treated as nothing to manage.
                    _policy = policyProxy != null && policyProxy.PolicyAvailable ? policyProxy.GetPolicy<TdpmPolicy>(TdpmPolicy.PolicyName) : null;
                    if (_policy == null)
                    {
                        LogHelper.LogInfo("No plug-in manager policy: no plug-ins to manage");
                        // The manager still counts as started, and no start task exists for
                        // StopPlugin to cancel.
                        SetManagerState(ManagerState.Started);
                        return;
                    }

                    _policy.LogPolicyValues(LogHelper);
                    foreach (var pluginPolicy in _policy.Plugins)
                    {
                        // A bad id is logged and skipped; the other plug-ins are still managed.
                        if (!Guid.TryParse(pluginPolicy.PluginGuid, out var guid))
                        {
                            LogHelper.LogError($"Invalid plug-in id in policy: {pluginPolicy}");
                            continue;
                        }

                        var controller = new TdpmPluginController(Agent, _policy.RegistrationTimeout, _policy.PollingInterval, LogHelper, guid, pluginPolicy.IsOptional);
                        // Handlers are attached before SetPlugin, so any event it raises is
                        // handled.
                        controller.PluginDiscovered += OnPluginDiscovered;
                        controller.PluginFailed += OnPluginFailed;
                        controller.StateChanged += (s, e) => LogHelper.LogDebug($"{controller.PluginGuid}: {e.State} (plug-in {e.CurrentState})");
                        _controllers.Add(controller);
                        // Every controller gets a count here, because OnPluginFailed reads it
                        // without a check.
                        _restarts[controller] = 0;

                        // A plug-in the agent already knows is bound now; the controller is left
                        // to find the others.
                        if (Agent.FindPluginByGuid(guid) is ITrustedDevicePluginBase plugin)
                        {
                            controller.SetPlugin(plugin);
                        }
                    }

                    // Starting runs on a long-running task so initialization does not wait on
                    // plug-in timeouts; shutdown cancels it.
                    _startTask = TaskFactory.StartTask(StartPlugins, TaskCreationOptions.LongRunning, TaskScheduler.Default, PluginShutdownCancelToken);
                    SetManagerState(ManagerState.Started);
                });
            }
        }

        public override void StopPlugin()
        {
            InvokeFunction(() =>
            {
                SetManagerState(ManagerState.Stopping);
                // The start task is cancelled and awaited first, so no plug-in is being started
                // while the others are stopped.
                _startTask?.Cancel();
                _startTask?.Wait();
                // Stopped in reverse policy order.
                foreach (var controller in Controllers.Reverse())
                {
                    controller.StopPlugin(CancellationToken.None);
                }
            }, () => SetManagerState(ManagerState.Stopped));
        }

        private void StartPlugins(CancellationToken token)
        {
            // Cancellation cuts the debug delay short; WaitOne returning true means cancelled.
            if (_policy.DebugInitializationDelayMS > 0 && token.WaitHandle.WaitOne(_policy.DebugInitializationDelayMS))
            {
                return;
            }

            foreach (var controller in Controllers)
            {
                // Checked before each plug-in so shutdown stops the loop between starts.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                // A plug-in the agent has already started moves the controller on without a second start
                controller.NotifyStateChange();
                // A plug-in that does not start is logged, and the loop goes on to the next one.
                if (!controller.InitializePlugin(token))
                {
                    LogHelper.LogError($"Plug-in {controller.PluginGuid} did not start");
                }
            }
        }

        private void OnPluginDiscovered(object sender, EventArgs e)
        {
            var controller = (ITdpmPluginController)sender;
            if (controller.Plugin is TrustedDevicePluginBase plugin)
            {
                // Each status change of the plug-in makes the controller re-read its state.
                plugin.StatusChanged += (s, state) => controller.NotifyStateChange();
            }
        }

        /// <summary>
        /// Stops a failed required plug-in and starts it again on a task, while restarts are left.
        /// </summary>
        private void OnPluginFailed(object sender, EventArgs e)
        {
            var controller = (ITdpmPluginController)sender;
            // Optional plug-ins, and failures during shutdown, are not restarted.
            if (controller.IsOptional || PluginShutdownCancelToken.IsCancellationRequested)
            {
                return;
            }

            lock (_syncObject)
            {
                // Checked and incremented under one lock so two failures at once cannot both take
                // the last restart. With a maximum of 3, the fourth failure is only logged.
                if (_restarts[controller] >= _policy.MaximumNumberOfRestarts)
                {
                    LogHelper.LogError($"Plug-in {controller.PluginGuid} failed; no restarts left");
                    return;
                }

                _restarts[controller]++;
            }

            // The count shown is after the increment, e.g. "1 of 3" for the first restart.
            LogHelper.LogWarning($"Plug-in {controller.PluginGuid} failed; restarting ({_restarts[controller]} of {_policy.MaximumNumberOfRestarts})");
            // Stop then start runs on a task so the failure event returns at once; shutdown
            // cancels it.
            TaskFactory.StartTask(token =>
            {
                controller.StopPlugin(token);
                controller.InitializePlugin(token);
            }, PluginShutdownCancelToken);
        }
    }
}
