/*
 * Hosts the collector logic as an agent plugin. The constructor fills in the plugin info.
 * InitializePlugin then fetches the policy, checks for the data aggregator and the BIOS attribute
 * plugin, picks platform-specific factories, and builds or reuses the core logic before
 * registering it. InitializePlugin and StopPlugin both run under one lock and inside
 * InvokeFunction. If a prerequisite fails, the state is set to NotInitialized and the method
 * returns before the core logic exists. The plugin passes itself as the data provider, so the core
 * logic attaches its sources to this instance.
 */
using DaldeLix.Common;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Discovery;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Policy;
using System;
using System.Diagnostics;
using System.Reflection;
using Torritix.TrustedDevice.Agent.Plugin.BiosAttributes;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector
{
    [Plugin(PluginId, PluginName, Version = PluginVersion)]
    public partial class SecurityScoreDataCollectorPlugin : TrustedDevicePluginBase
    {
        /// <summary>
        /// Shared by InitializePlugin and StopPlugin so that a stop cannot interleave with setup.
        /// </summary>
        private readonly object _syncObject = new object();

        /// <summary>
        /// Set only by a successful GetPolicy. InitializePlugin reads CollectionDelayInSeconds from
        /// it only after that call has returned true.
        /// </summary>
        private SecurityScoreDataCollectorPolicy _policy;

        /// <summary>
        /// Either supplied through the second constructor or built in InitializePlugin. It stays
        /// null until then, which is why StopPlugin and GetPolicy reach it with a null-conditional
        /// call.
        /// </summary>
        private ISecurityScoreDataCollectorLogic _coreLogic;
        private IWmiHelperWrapper _wmiHelperWrapper;

        public const string PluginName = "Security Score Data Collector Plugin";
        public const string PluginVersion = "1.0";
        public const string PluginId = "DCDD33E5-2696-4ABF-A971-4BC38F37307D";
        public const string PluginLogId = "SSDATCOL";

        public SecurityScoreDataCollectorPlugin(IAgent agent)
            : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            // The file version of the loaded assembly is reported as the plugin version, while the
            // PluginVersion constant is reported as the API version.
            var pluginFullPath = Assembly.GetExecutingAssembly().Location;
            var agentPluginVersion = FileVersionInfo.GetVersionInfo(pluginFullPath).FileVersion;

            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = agentPluginVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionSSDataCollector,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true,
            };
        }

        /// <summary>
        /// Runs the agent constructor first and then stores the supplied dependencies.
        /// InitializePlugin keeps any non-null one instead of creating its own.
        /// </summary>
        public SecurityScoreDataCollectorPlugin(IAgent agent, ISecurityScoreDataCollectorLogic coreLogic, IWscProductListFactory wscProductListFactory, IWmiHelperWrapper wmiHelperWrapper) : this(agent)
        {
            _coreLogic = coreLogic;
            _wscProductListFactory = wscProductListFactory;
            _wmiHelperWrapper = wmiHelperWrapper;
        }

        public override void InitializePlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug($@"InitializePlugin - (begin)");

                    // Defaults are created only when nothing was supplied, so supplied factories
                    // and wrappers survive initialization.
                    if (_wscProductListFactory == null)
                    {
                        // The Security Center exists on Windows only; elsewhere its stand-in lists the products
                        _wscProductListFactory = Environment.OSVersion.Platform == PlatformID.Win32NT ? new WscProductListFactory() : new SecurityCenter.SecurityCenterProductListFactory();
                    }

                    if (_wmiHelperWrapper == null)
                    {
                        _wmiHelperWrapper = new WmiHelperWrapper();
                    }

                    // The policy comes first because the core logic constructor and the
                    // delayed-start notification both read it.
                    if (!GetPolicy())
                    {
                        SetManagerState(ManagerState.NotInitialized);
                        return;
                    }

                    if (GetDataAggregator() == null)
                    {
                        LogHelper.LogError($@"Failed to locate the Data Aggregator plugin");
                        SetManagerState(ManagerState.NotInitialized);
                        return;
                    }

                    IBiosAttributePlugin biosAttributePlugin = AcquireInterfaceForBiosAttributePlugin();
                    if (biosAttributePlugin == null)
                    {
                        LogHelper.LogError($@"Failed to locate the Bios Attribute plugin");
                        SetManagerState(ManagerState.NotInitialized);
                        return;
                    }

                    // Chosen by platform in the same way as the product list factory above.
                    IWmiEncryptableVolumeFactory wmiEncryptableVolumeFactory = Environment.OSVersion.Platform == PlatformID.Win32NT
                        ? new WmiEncryptableVolumeFactory(LogHelper)
                        : new SecurityCenter.EncryptableVolumeFactory();
                    RegistryKeyFactory registryKeyFactory = new RegistryKeyFactory();
                    RegistryUpgradeCodeManager registryUpgradeCodeMgr = new RegistryUpgradeCodeManager(LogHelper, registryKeyFactory);
                    // Passes this plugin as the IDataProvider. A supplied core logic is kept as it
                    // is; it has already received the new policy through GetPolicy's SetPolicy
                    // call.
                    _coreLogic = _coreLogic ?? new SecurityScoreDataCollectorLogic(LogHelper, _policy, GetDataCollector(), this, wmiEncryptableVolumeFactory, registryUpgradeCodeMgr, biosAttributePlugin, registryKeyFactory, _wscProductListFactory, _wmiHelperWrapper);
                    _coreLogic.InitializeCore();

                    // This state is set even when InitializeCore skipped registration because
                    // collection is disabled in the policy.
                    SetManagerState(ManagerState.RunningSuccessfully);
                    // A CollectionDelayInSeconds of 60, for example, passes a 60-second TimeSpan
                    // to the base class.
                    SetDelayedStartNotification(TimeSpan.FromSeconds(_policy.CollectionDelayInSeconds));
                    LogHelper.LogDebug($@"InitializePlugin - (end)");
                });
            }
        }

        public override void StopPlugin()
        {
            lock (_syncObject)
            {

                // The state moves to Stopping inside this delegate; the second delegate given to
                // InvokeFunction sets Stopped.
                InvokeFunction(() =>
                {

                    LogHelper.LogDebug($@"StopPlugin - (begin)");

                    SetManagerState(ManagerState.Stopping);

                    _coreLogic?.StopCore();
                    // The wrapper disposed here is the same instance handed through the core logic
                    // to the firewall, TPM and anti-virus collectors.
                    _wmiHelperWrapper?.Dispose();


                    LogHelper.LogDebug($@"StopPlugin - (end)");


                }, () => SetManagerState(ManagerState.Stopped));
            }
        }

        /// <summary>
        /// Returns true only when the proxy exists, reports a policy as available and yields a
        /// non-null policy object. Every other path logs the reason and returns false, and the
        /// previous _policy is kept.
        /// </summary>
        public bool GetPolicy()
        {
            return InvokeFunction(() =>
            {
                LogHelper.LogDebug($@"GetPolicy - (begin)");
                ITrustedDevicePolicyProxy policyProxy = GetPolicyProxy();
                if (policyProxy != null)
                {
                    if (policyProxy.PolicyAvailable)
                    {
                        // The policy is looked up by this fixed name and deserialized as
                        // SecurityScoreDataCollectorPolicy.
                        SecurityScoreDataCollectorPolicy policy = policyProxy.GetPolicy<SecurityScoreDataCollectorPolicy>("SecurityScoreDataCollectorPolicy");
                        if (policy != null)
                        {
                            LogHelper.LogInfo($@"Successfully retrieved policy");
                            _policy = policy;
                            _policy.LogPolicyValues(LogHelper);
                            _coreLogic?.SetPolicy(_policy);
                            LogHelper.LogDebug($@"GetPolicy - (end)");
                            return true;
                        }
                        else
                        {
                            LogHelper.LogError($@"Failed to retrieve policy");
                        }
                    }
                    else
                    {
                        LogHelper.LogInfo($@"Policy is not available");
                    }
                }
                else
                {
                    LogHelper.LogError($@"Failed to locate the Policy Proxy plugin");
                }
                
                LogHelper.LogDebug($@"GetPolicy - (end)");
                
                return false;
            });
        }
        
        /// <summary>
        /// Looks the plugin up by a fixed GUID. A null result makes InitializePlugin stop with
        /// NotInitialized.
        /// </summary>
        private IBiosAttributePlugin? AcquireInterfaceForBiosAttributePlugin()
        {
            LogHelper?.LogInfo($@"AcquireInterfaceForBiosAttributePlugin - Searching for Bios Attribute plugin");

            return AcquireInterfaceFromPlugin<IBiosAttributePlugin>("9A8D9299-AAAB-4749-9B16-8CB91A00746D");
        }
    }
}
