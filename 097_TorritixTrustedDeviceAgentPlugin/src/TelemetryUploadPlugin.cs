using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.RENLABEX.Client.Platinum;
using Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.DataModel;
using Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.Policy;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using JetBrains.Annotations;
#pragma warning disable 618

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload
{
    [Plugin("7D3E6C00-44C9-442B-AF59-C24B12F44D22", "Telemetry Upload Plugin", Version = "1.0")]
    [PluginRequires(Id = "{42634013-56b7-49ee-a4d6-15f8b83185bb}")]
    [PublicAPI]
    public class TelemetryUploadPlugin : Common.DataObjects.TrustedDevicePluginBase, ITelemetryUploadPlugin
    {
        // Plugin Values
        public const string PluginName = "Telemetry Upload Plugin";
        public const string PluginVersion = "1.0";
        public const string PluginId = "7D3E6C00-44C9-442B-AF59-C24B12F44D22";
        public const string PluginLogId = "TU";
        
        // ReSharper disable once InconsistentNaming
        private readonly Guid _pluginGuid = new Guid(PluginId);        

        /// <summary>
        /// The cooperative cancellation token for the plugin task
        /// </summary>
        private ICancellableTaskWrapper _telemetryUploadTask;

        /// <summary>
        /// Sync object used to synchronize the plugin
        /// </summary>
        private readonly object _syncObject = new object();
        
        /// <summary>
        /// Telemetry Upload policy object
        /// </summary>
        private TelemetryUploadPolicy _telemetryUploadPolicy;
        
        /// <summary>
        /// The agent instance.
        /// </summary>
        private readonly IAgent _agent;

        /// <summary>
        /// Telemetry provider, the API for all telemetry functionality
        /// </summary>
        internal ITelemetryProvider TelemetryProvider { get; set; }

        /// <summary>
        /// The registry key factory for opening the registry.
        /// </summary>
        private readonly IRegistryKeyFactory _registryKeyFactory;

        /// <summary>
        /// Platinum Client SDK instance.
        /// </summary>
        private IPlatinumClientSdk _platinumClientSdk;

        /// <summary>
        /// Converts the policy interval to the millisecond timeout WaitAny expects; the default
        /// 10080 minutes gives 604,800,000 ms, and values above about 35,791 minutes are capped at int.MaxValue.
        /// </summary>
        private const int MinutesToMilliseconds = 1000 * 60;

        /// <summary>
        /// Wait time duration, in milliseconds, between heartbeats
        /// </summary>
        public int WaitingTimeDurationToSentHeartBeat { get; set; }

        /// <summary>
        /// This constructor takes the log util and registryKeyFactory instance.
        /// </summary>
        public TelemetryUploadPlugin(IAgent agent, ILogHelper log, IRegistryKeyFactory registryKeyFactory) : base(agent, new Guid(PluginId), log, PluginLogId)
        {
            _agent = agent;

            string assemblyVersion;
            try
            {
                // The file version of this assembly, not the API version constant, is what gets
                // reported as the plugin version.
                assemblyVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            }
            catch (Exception e)
            {
                LogHelper.LogException("Failed to initialize plugin", e);
                // Rethrowing keeps a plugin without a reported version from being constructed at
                // all.
                throw;
            }

            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = _pluginGuid,
                PluginVersion = assemblyVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionTelemetryUpload,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true,
            };

            // A default policy is in place until GetPolicy succeeds, so the heartbeat interval
            // starts out weekly.
            _telemetryUploadPolicy = new TelemetryUploadPolicy();
            _registryKeyFactory = registryKeyFactory;

            // Register Primary Action Options
            PrimaryAction = new IPC.PrimaryAction(this, TaskFactory, "Telemetry Upload", 50);
        }

        /// <summary>
        /// This constructor won't take the log util instance and uses a default registry key factory.
        /// </summary>
        public TelemetryUploadPlugin(IAgent agent) : this(agent, null, new RegistryKeyFactory())
        {
        }

        /// <summary>
        /// Perform one time plugin initialization
        /// </summary>
        public override void InitializePlugin()
        {
            LogHelper.LogVerbose($"{PluginName} - {nameof(InitializePlugin)} entry, memory={GC.GetTotalMemory(false)}");
            InvokeFunction(() =>
            {
                LogHelper.LogDebug("Telemetry Upload Plugin - InitializePlugin called!");
                // If policy or the SDK lookup fails, the provider is never created, so later
                // uploads are refused by IsTelemetryProviderReady.
                SetManagerState(ManagerState.Initializing);

                if (!GetPolicy())
                {
                    SetManagerState(ManagerState.InitializingFailed);
                    return;
                }

                // The telemetry provider depends on this SDK plugin; without it initialization
                // stops here.
                _platinumClientSdk = _agent.FindPluginByType<IPlatinumClientSdk>();
                if (_platinumClientSdk == null)
                {
                    LogHelper.LogError("Failed to acquire the Platinum Client SDK");
                    SetManagerState(ManagerState.InitializingFailed);
                    return;
                }

                TelemetryProvider = new DataModel.TelemetryProvider(
                    LogHelper, 
                    _platinumClientSdk, 
                    _registryKeyFactory, 
                    PluginShutdownCancelToken);
            });
            LogHelper.LogVerbose($"{PluginName} - {nameof(InitializePlugin)} exit, memory={GC.GetTotalMemory(true)}");
        }

        /// <summary>
        /// Retrieve the policy object, potentially update last used policy
        /// </summary>
        public bool GetPolicy()
        {
            return InvokeFunction(() =>
            {
                LogHelper.LogInfo($"Updating policy...");

                // Returns false without touching the current policy, so a failed refresh keeps the
                // last good one.
                var policyProxyPlugin = GetPolicyProxy();
                if (policyProxyPlugin == null)
                {
                    LogHelper.LogError("Failed to locate the Policy Proxy plugin");
                    return false;
                }
                if (!policyProxyPlugin.PolicyAvailable)
                {
                    LogHelper.LogInfo("Policy is not available");
                    return false;
                }
                var policy = policyProxyPlugin.GetPolicy<TelemetryUploadPolicy>(nameof(TelemetryUploadPolicy));
                if (policy == null)
                {
                    LogHelper.LogError($"Failed to retrieve policy");
                    return false;
                }

                LogHelper.LogInfo($"Successfully retrieved policy");
                _telemetryUploadPolicy = policy;

                LogHelper.LogInfo($"Policy update has completed");
                return true;
            });
        }

        /// <summary>
        /// Initializes the telemetry provider and starts the one time ping and heartbeat tasks
        /// </summary>
        public bool InitializeTelemetryUploadProvider()
        {
            return InvokeFunction(() =>
            {
                LogHelper.LogTrace($"{nameof(InitializeTelemetryUploadProvider)} - (begin)");

                // The ping runs on the caller's thread before the heartbeat loop starts, and
                // TelemetryProvider must already be set or this throws.
                TelemetryProvider.SendOneTimePing();

                // LongRunning because the loop blocks for up to the whole heartbeat interval.
                _telemetryUploadTask = TaskFactory.StartTask(OnThreadStart, TaskCreationOptions.LongRunning, TaskScheduler.Current, PluginShutdownCancelToken);

                // Signals the primary action event, which wakes the loop at once so the first
                // heartbeat goes out now rather than after a full interval.
                PrimaryAction.PerformPrimaryAction(out _);

                LogHelper.LogTrace($"{nameof(InitializeTelemetryUploadProvider)} - (end)");
                
                return TelemetryProvider != null;
            });
        }

        /// <summary>
        /// On thread start
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        private void OnThreadStart(CancellationToken cancellationToken)
        {
            LogHelper.LogDebug($"{nameof(OnThreadStart)} - (begin)");
            SetManagerState(ManagerState.Initializing);

            // Index order matters: 0 and 1 mean shutdown, 2 means an explicit heartbeat request.
            var waitHandles = new[] { PluginShutdownCancelToken.WaitHandle, cancellationToken.WaitHandle, PrimaryAction.PerformActionEvent };
            
            // Set the wait time duration to the policy set time
            WaitingTimeDurationToSentHeartBeat = (int)Math.Min((long)_telemetryUploadPolicy.RefreshIntervalInMinutes * MinutesToMilliseconds, int.MaxValue);

            // Exceptions are logged and the loop carries on, so one failed heartbeat does not end
            // the task.
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    var waitResult = WaitHandle.WaitAny(waitHandles, WaitingTimeDurationToSentHeartBeat);
                    if (waitResult == 0 || waitResult == 1)
                    {
                        LogHelper?.LogInfo($"{nameof(OnThreadStart)} - Shutdown has been signaled");
                        break;
                    }
                    // A timeout and a primary action request both send a heartbeat.
                    if (waitResult == 2 || waitResult == WaitHandle.WaitTimeout)
                    {
                        LogHelper.LogVerbose($"{PluginName} - SendHeartBeat entry, memory={GC.GetTotalMemory(false)}");
                        TelemetryProvider.SendHeartBeatEvent();
                        LogHelper.LogVerbose($"{PluginName} - SendHeartBeat exit, memory={GC.GetTotalMemory(true)}");
                    }
                }
                catch (Exception e)
                {
                    LogHelper.LogException($"Exception caught in {nameof(OnThreadStart)}", e);
                }
            }

            SetManagerState(ManagerState.Stopping);

            LogHelper.LogDebug($"{nameof(OnThreadStart)} - (end)");
        }

        /// <summary>
        /// Stop plugin. Shutdown infrastructure
        /// </summary>
        public override void StopPlugin()
        {
            // The lock keeps concurrent stop calls from cancelling and waiting on the task at the
            // same time.
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("Telemetry Upload Plugin - StopPlugin called.");
                    SetManagerState(ManagerState.Stopping);

                    _telemetryUploadTask?.Cancel();
                    // Waiting ensures the loop has exited before the state is set to Stopped in
                    // the final callback.
                    _telemetryUploadTask?.Wait();
                }, () => { SetManagerState(ManagerState.Stopped); });
            }
        }

        /// <summary>
        /// Checks if telemetry data provider has been initialized.
        /// </summary>
        /// <returns>
        /// <c>true</c> if telemetry provider was initialized.
        /// <c>false</c> otherwise.
        /// </returns>
        public bool IsTelemetryProviderReady()
        {
            return InvokeFunction(() =>
            {
                if (TelemetryProvider == null)
                {
                    LogHelper.LogWarning("Skipping data upload since the telemetry provider hasn't been initialized yet");

                    return false;
                }

                return true;
            });
        }

        /// <summary>
        /// Fills the complex event and uploads the data
        /// </summary>
        /// <param name="tag">
        /// Event type/tag.
        /// </param>
        /// <param name="complexData">
        /// Complex data. key value pair.
        /// </param>
        /// <returns></returns>
        public bool UploadTelemetryData(string tag, List<KeyValuePair<string, string>> complexData)
        {
            return InvokeFunction(() =>
            {
                if (!IsTelemetryProviderReady())
                {
                    return false;
                }

                LogHelper.LogTrace($"Preparing \"{tag}\" telemetry data");
                // The list is not copied; changes the caller makes to it afterwards are seen by
                // the event.
                var complexEvent = new ComplexEvent(new EventTag(tag), complexData);

                TelemetryProvider.UploadData(complexEvent);
                return true;
            });
        }
    }
}
#pragma warning restore 618
