/**
* The main entry point for the Endpoint Data Plugin.
*/

using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.EndpointData.DataModel;
using Torritix.TrustedDevice.Agent.Plugin.EndpointData.Policy;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace Torritix.TrustedDevice.Agent.Plugin.EndpointData
{
    #region Plugin Main Class
    /// <summary>
    /// The Endpoint Data Plugin which manages Endpoint data collection to be shared with other plugins and servers.
    /// </summary>
    [PluginAttribute("4B85556D-23AE-4F93-BA48-9EB59182040A", "Endpoint Data Plugin", Version = EndpointDataPlugin.PluginVersion)]
    public class EndpointDataPlugin : TrustedDevicePluginBase, IEndpointDataPlugin, IDataProvider
    {
        /// <summary>
        /// Built from PluginId so this field always matches the Guid passed to the base constructor
        /// and the one published in PluginInfo.
        /// </summary>
        private readonly Guid _pluginGuid = new Guid(PluginId);       // Unique identifier for this plugin
        private readonly IEndpointDataInfo _endpointDataInfo;

        /// <summary>
        /// Starts with the defaults so DelayedStartupInMinutes holds 3 even before GetPolicy
        /// replaces this object.
        /// </summary>
        private EndpointDataPolicy _policy = new EndpointDataPolicy();
        private EndpointDataSource _dataSource;
        /// <summary>
        /// Assigned only after the startup delay fires, so StopPlugin can run while it is still
        /// null; the null-conditional calls there cover that case.
        /// </summary>
        private ICancellableTaskWrapper _collectionTask;

        private readonly object _syncObject = new object();

        /// <summary>
        /// The plugin name.
        /// </summary>
        public const string PluginName = "Endpoint Data Plugin";

        /// <summary>
        /// The plugin version.
        /// </summary>
        public const string PluginVersion = "1.0";

        /// <summary>
        /// The plugin id.
        /// </summary>
        public const string PluginId = "4B85556D-23AE-4F93-BA48-9EB59182040A";

        /// <summary>
        /// The plugin logging prefix.
        /// </summary>
        public const string PluginLogId = "ED";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="agent">In-process access to these agent's private members and calls</param>
        /// <param name="endpointDataInfo">Implementation of the IEndpointDataInfo interface. For testing purposes.</param>
        /// <param name="log">Optional logging object</param>
        public EndpointDataPlugin(IAgent agent, IEndpointDataInfo endpointDataInfo, ILogHelper log)
                      : base(agent, new Guid(PluginId), log, PluginLogId)
        {
            // The version comes from the file version of the executing assembly, while
            // PluginApiVersion stays the constant "1.0"; the two are reported separately.
            string pluginVersion;

            try
            {
                // Set the plugin's version
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                pluginVersion = fileVersionInfo.FileVersion;
            }
            catch (Exception ex)
            {
                LogHelper.LogException("Failed to initialize plugin", ex);
                // Rethrown so the plugin is never built with a PluginInfo missing its version.
                throw;
            }

            // Store the plugin information
            PluginInfo = new DaldeLix.Common.AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = _pluginGuid,
                PluginVersion = pluginVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionEndpointData,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };

            // Stored as given, with no null check. A null value is tolerated by collection, which
            // uses a null-conditional call, but it is still passed on to the data source and
            // returned by GetTelemetryData.
            _endpointDataInfo = endpointDataInfo;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="agent">In-process access to these agent's private members and calls</param>
        public EndpointDataPlugin(IAgent agent) : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            string pluginVersion;
            try
            {
                // Set the plugin's version
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                pluginVersion = fileVersionInfo.FileVersion;
            }
            catch (Exception ex)
            {
                LogHelper.LogException("Failed to initialize plugin", ex);
                throw;
            }

            // Store the plugin information
            PluginInfo = new DaldeLix.Common.AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = _pluginGuid,
                PluginVersion = pluginVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionEndpointData,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
            // This constructor sets PluginGuid explicitly, and the test constructor above does
            // not.
            PluginGuid = _pluginGuid;

            // Production path: builds the real collector on the base class's log helper, since no
            // log object is passed to base here.
            _endpointDataInfo = new EndpointDataInfo(LogHelper);

            LogHelper.LogDebug("Plugin Created.");
        }


        #region Plugin Implementation

        /// <summary>
        /// InitializePlugin entry point.
        /// </summary>
        public override void InitializePlugin()
        {
            // Taken so initialization, the delayed start and stop never interleave on shared
            // fields.
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("Endpoint Data Plugin - InitializePlugin called!");

                    // Retrieve the policy for processing
                    if (!GetPolicy())
                    {
                        // Without policy, the startup delay is never scheduled, so no data source
                        // is registered and no collection runs.
                        SetManagerState(ManagerState.Failed);
                        return;
                    }

                    // Locate the DataAggregator plugin
                    var dataAggregator = GetDataAggregator();
                    // The aggregator is only checked for presence here; registration itself
                    // happens later, in DelayedStartupNotification.
                    if (dataAggregator == null)
                    {
                        LogHelper.LogError("Failed to locate the Data Aggregator plugin");
                        SetManagerState(ManagerState.Failed);
                        return;
                    }

                    // Wait for minutes (default is 3)
                    SetDelayedStartNotification(TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));

                    // Running is reported as soon as the delay is scheduled, before any data
                    // exists; until collection finishes, consumers get null from GetData.
                    SetManagerState(ManagerState.Running);

                }
                );
            }
        }

        /// <summary>
        /// DelayedStartupNotification entry point.
        /// </summary>
        /// <param name="cancellationToken">Token to track if the caller of the associated task has triggered a cancellation</param>
        public override void DelayedStartupNotification(CancellationToken cancellationToken)
        {
            lock (_syncObject)
            {
                // The order matters: the source must exist before collection starts, because
                // PerformEndpointDataCollection dereferences _dataSource without a null check.
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("Endpoint Data Plugin - DelayedStartupNotification called!");

                    // Register the data source
                    _dataSource = new EndpointDataSource(LogHelper);
                    GetDataCollector().AddProvider(this);
                    AddSource(_dataSource);

                    // Schedule a task to collect the endpoint data
                    _collectionTask = TaskFactory.StartTask(CollectEndpointData, TaskCreationOptions.LongRunning, TaskScheduler.Current, PluginShutdownCancelToken);
                }
                );
            }
        }


        /// <summary>
        /// StopPlugin entry point.
        /// </summary>
        public override void StopPlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("StopPlugin - (begin)");

                    // Set state to stop pending
                    SetManagerState(ManagerState.StopPending);

                    // Un-register the data source
                    if (_dataSource != null)
                    {
                        // Null only when stop comes before the delayed start, so there is nothing
                        // to unregister.
                        RemoveSource(_dataSource);
                    }
                    var dataCollector = GetDataCollector();
                    if (dataCollector != null)
                    {
                        dataCollector.RemoveProvider(this);
                    }

                    // Cancel the processing task
                    LogHelper.LogDebug("StopPlugin - Stopping processing thread");
                    // Cancel is requested before Wait, so a collection that has not yet begun
                    // skips its work; a collection already in progress runs to completion while
                    // the lock is held.
                    _collectionTask?.Cancel();
                    _collectionTask?.Wait();

                    LogHelper.LogDebug("StopPlugin - Processing thread stopped");
                    LogHelper.LogDebug("StopPlugin - (end)");

                }, () => SetManagerState(ManagerState.Success)    // Stopped then successful
                );

            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Perform the endpoint data collection task.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        private void CollectEndpointData(CancellationToken cancellationToken)
        {
            // Runs once per start; this is a single collection, not a polling loop.
            LogHelper.LogTrace("CollectEndpointData - (begin)");

            // A stop requested before the task gets scheduled skips collection entirely.
            if (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    PerformEndpointDataCollection();
                }
                catch (Exception ex)
                {
                    // Failures are logged and swallowed, so the plugin stays Running even when no
                    // data is collected.
                    LogHelper.LogException("CollectEndpointData - Exception occurred", ex);
                }
            }

            LogHelper.LogTrace("CollectEndpointData - (end)");
        }

        #endregion


        #region Public Methods for Testing

        /// <summary>
        /// Perform the Endpoint data collection.
        /// </summary>
        public void PerformEndpointDataCollection()
        {
            // Public for tests; callable only after DelayedStartupNotification has created
            // _dataSource.
            InvokeFunction(() =>
            {
                LogHelper.LogTrace("PerformEndpointDataCollection - (begin)");

                // Collect the data
                _endpointDataInfo?.CollectData();
                LogHelper.LogTrace($"Endpoint Data: {_endpointDataInfo}");

                // Send a data notification if we collected any data
                LogHelper.LogInfo("Send notification that Endpoint telemetry data is available");
                // The source keeps a reference, not a snapshot, so a later CollectData call
                // changes what consumers already hold.
                _dataSource.Process(_endpointDataInfo);
                _dataSource.NotifyDataAvailable();

                LogHelper.LogTrace("PerformEndpointDataCollection - (end)");
            }
            );
        }

        /// <summary>
        /// Retrieve the policy values for the plugin.
        /// </summary>
        /// <returns>True if successful, otherwise false</returns>
        public bool GetPolicy()
        {
            // Retrieve the policy
            return InvokeFunction(() =>
            {
                ITrustedDevicePolicyProxy policyInterface = GetPolicyProxy();

                // Verify the return value
                if (policyInterface != null)
                {
                    // Verify the policies are available
                    if (policyInterface.PolicyAvailable)
                    {
                        // Retrieve our policy values
                        EndpointDataPolicy policy = policyInterface.GetPolicy<EndpointDataPolicy>(EndpointDataPolicy.PolicyName);

                        if (policy != null)
                        {
                            LogHelper.LogInfo("Successfully retrieved policy");
                            // Replaced only when retrieval succeeds; any failure keeps the
                            // previous or default values and returns false.
                            _policy = policy;                                   // Preserve the policy values received
                            _policy.LogPolicyValues(LogHelper);                 // Log the policy values 
                            return true;                                        // Successfully retrieved the latest policy values
                        }
                        else
                        {
                            LogHelper.LogError("Failed to retrieve policy");     // Failed to get the latest policy values
                        }
                    }
                    else
                    { 
                        LogHelper.LogInfo("Policy is not available");
                    }
                }
                else
                {
                    LogHelper.LogError("Failed to locate the Policy Proxy plugin");
                }

                // Every failure path ends here, and InitializePlugin then marks the plugin Failed.
                return false;
            }
            );
        }

        #endregion

        #region IEndpointDataPlugin

        /// <summary>
        /// Retrieve the Endpoint telemetry data for plugins.
        /// </summary>
        /// <returns>List containing the Endpoint data object</returns>
        public IEnumerable<Object> GetTelemetryData()
        {
            // Always returns a single-item list holding the live data object, even before any
            // collection has run.
            return InvokeFunction(() =>
            {
                var returnString = new List<Object>();
                returnString.Add(_endpointDataInfo);

                return returnString;
            }
            );
        }

        #endregion
    }
    #endregion
}
