/*
 * Collects telemetry records from data sources registered with a data aggregator, flattens each
 * record into lists of string key/value pairs and passes them one by one to a telemetry upload
 * plugin. InitializePlugin loads the policy and looks up the aggregator and upload plugins, and
 * the delayed startup notification then starts a long-running worker task if the upload provider
 * initializes. The worker waits for the provider to become ready, registers the data sources,
 * queues a poll of every source and then blocks on shutdown, cancellation and the primary action
 * event. OnDataAvailable appends notifications to a list shared under _syncDataObject and triggers
 * the primary action. RetrieveData drains that list, uploads each record and reports one status
 * per upload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;
using Torritix.TrustedDevice.Agent.Plugin.TelemetryConsumer.Policy;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Factory;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.TelemetryConsumer
{
    /// <summary>
    /// Telemetry Consumer Plugin
    /// </summary>
    [Plugin(TelemetryConsumerPlugin.PluginId, TelemetryConsumerPlugin.PluginName, Version = TelemetryConsumerPlugin.PluginVersion)]
    public class TelemetryConsumerPlugin : TrustedDevicePluginBase, ITelemetryConsumerPlugin
    {
#pragma warning disable S1104, S2223 // Standard LORVENIA requirement.  Fields should not have public accessibility
        /// <summary>
        /// These constants are used as arguments of the Plugin attribute on the class, so they must
        /// stay compile-time constants.
        /// </summary>
        public const string PluginName = "Telemetry Consumer Plugin"; // Standard LORVENIA requirement.  Fields should not have public accessibility
        public const string PluginVersion = "1.0";
        /// <summary>
        /// Parsed with new Guid for _pluginGuid, for the base constructor and for CreateConsumer,
        /// so it must remain a valid GUID string or construction throws.
        /// </summary>
        public const string PluginId = "C62CD838-D49C-445C-AAE0-94B64AB5BA53";
        /// <summary>
        /// Passed to the base constructor as this plugin's log identifier.
        /// </summary>
        public const string PluginLogId = "TPC";
#pragma warning restore S1104, S2223

        /// <summary>
        /// Defines bitmask flags which will signal the agent plugin to wake up.
        /// </summary>
        public enum WakeupType
        {
            /// <summary>
            /// With value zero this member is the empty combination of the flags, so it cannot be
            /// tested as a set bit the way the two members below can.
            /// </summary>
            AgentStopping = 0,                              //!< The agent is stopping.
            ThreadStopping = 0x01,                          //!< Thread is stopping.
            RetrieveData = 0x02,                            //!< Telemetry data is available.
        }

        private readonly Guid _pluginGuid = new Guid(PluginId);               //!< Unique GUID of the Plugin
        /// <summary>
        /// Guards only the PerformPrimaryAction call in OnDataAvailable, so concurrent
        /// notifications trigger the action one at a time.
        /// </summary>
        private readonly object _syncEventObject = new object();            //!< The sync event object
        /// <summary>
        /// Guards _dataAvailableList, which OnDataAvailable and RetrieveAllData fill and
        /// RetrieveData drains and clears.
        /// </summary>
        private readonly object _syncDataObject = new object();       //!< The sync data object
        /// <summary>
        /// Serializes the lifecycle calls InitializePlugin, DelayedStartupNotification, StopPlugin
        /// and the managed part of Dispose.
        /// </summary>
        readonly object _syncObject = new object();
        

        /// <summary>
        /// Set by the five-argument constructor and replaced by InitializePlugin with the instance
        /// returned by GetDataAggregator.
        /// </summary>
        private IDataAggregator _dataAggregatorPlugin = null;      //!< Data Aggregator Plugin
        /// <summary>
        /// Created by AddDataSources on the worker thread; Dispose unsubscribes from it, disposes
        /// it and clears it.
        /// </summary>
        private IDataConsumer _dataConsumer = null;                     //!< The data consumer

        /// <summary>
        /// Holds default values until GetPolicy replaces it with the policy retrieved from the
        /// proxy.
        /// </summary>
        private TelemetryConsumerPolicy _policy = new TelemetryConsumerPolicy();                                   //!< The Telemetry Consumer's configuration policy

        /// <summary>
        /// Notifications waiting to be processed; entries are added under _syncDataObject and
        /// removed all at once at the end of RetrieveData.
        /// </summary>
        private readonly List<SourceDataAvailableEventArgs> _dataAvailableList;                    //!< List of data available

        private ITelemetryUploadPlugin _telemetryUploadPlugin = null;
        /// <summary>
        /// Together with ProvideTrialInterval this bounds the readiness wait in OnThreadStart to 10
        /// checks of 500 ms, about 5 seconds in all.
        /// </summary>
        private readonly ushort MaximumProviderCheckTrial = 10;                  //!< Defined the maximum waiting trial to see if Metadata is prepared
        private readonly ushort ProvideTrialInterval = 500;                    //!< Defines the interval in msec to check if Metadata is ready to provide
        /// <summary>
        /// Becomes true once the delayed startup has run, even when the upload initialization
        /// failed, and is reported through GetTelemetryConfiguration.
        /// </summary>
        private bool _configurationInitialized = false;
        /// <summary>
        /// Handle of the worker running OnThreadStart; StopPlugin cancels, waits for, disposes and
        /// clears it.
        /// </summary>
        private ICancellableTaskWrapper _telemetryTask;

        /// <summary>
        /// These data source IDs are compared with IConsumedDataSource.DataSourceId in ProcessData
        /// to choose the conversion method for a record.
        /// </summary>
        private readonly Guid _biosVerificationGuid = new Guid("CC430937-D6DE-4832-BD5A-8DBAE3E5BAA7");      //!< The BIOS Verification GUID
        private readonly Guid _endpointDataGuid = new Guid("042C9332-D58E-4AFA-9DFB-34D05356F0C1");          //!< The Endpoint GUID
        private readonly Guid _indicatorOfAttackGuid = new Guid("D1EED6E3-2EDA-4E36-98E6-1CBD7C9266D1");     //!< The Indicator of Attack GUID
        /// <summary>
        /// Also used in AddDataSources as the source ID of the queue that is registered explicitly.
        /// </summary>
        private readonly Guid _biosEventsQueue = new Guid("{D1CE732F-654E-474F-9436-1FA68B1AEF2A}");          //!< The BIOS Events GUID
        private readonly Guid _securityScoreAssessmentGuid = new Guid("F082AB6B-2D48-400E-9EC6-B772CD75DDB7");//!< The Security Score Publisher Plugin GUID
        private readonly Guid _meVerificationGuid = new Guid("21378BEE-16FD-4E1D-9CB3-0BE850C8AB04");        //!< The ME Verification Result Plugin GUID
        private readonly Guid _siemIntegrationGuid = new Guid("08395498-F4E1-456F-B435-8E28F7038234");        //!< The SIEM Integration GUID

        /// <summary>
        /// Initial limit for the primary action's IPC status queue; GetPolicy overwrites it with
        /// the policy's MaxIpcStatusQueueSize.
        /// </summary>
        private const int DefaultIpcQueueSize = 100;

        /// <summary>
        /// Constructor for Telemetry Consumer Plugin
        /// </summary>
        /// <param name="agent">reference to the IAgent interface</param>
        /// <param name="log">LogHelper to use for logging.  If set to "null", an instance will be created internally (used for testing)</param>
        public TelemetryConsumerPlugin(
            IAgent agent,
            ILogHelper log,
            IDataAggregator dataAggregatorPlugin, 
            IDataConsumer dataConsumer, 
            ITelemetryUploadPlugin telemetryUploadPlugin
        ) : this(agent, log)
        {
            // Runs after the two-argument constructor has finished; InitializePlugin later
            // reassigns _dataAggregatorPlugin and _telemetryUploadPlugin with looked-up instances.
            _dataAggregatorPlugin = dataAggregatorPlugin;
            _dataConsumer = dataConsumer;
            _telemetryUploadPlugin = telemetryUploadPlugin;
        }


        /// <summary>
        /// Constructor for Telemetry Consumer Plugin
        /// </summary>
        /// <param name="agent">reference to the IAgent interface</param>
        /// <param name="log">LogHelper to use for logging.  If set to "null", an instance will be created internally (used for testing)</param>
        public TelemetryConsumerPlugin(IAgent agent, ILogHelper log)
            : base(agent, new Guid(PluginId), log, PluginLogId, null)
        {
            // Get the file version
            var version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            // Initialize agent plugin info
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = _pluginGuid,
                PluginVersion = version,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionTelemetryConsumerPlugin,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = false
            };

            // Initialize the collections
            _dataAvailableList = new List<SourceDataAvailableEventArgs>();

            // Create Primary Action
            PrimaryAction = new PrimaryAction(this, TaskFactory, "Telemetry Consumer data retrieval and processing", DefaultIpcQueueSize);

            // Test the ability to create data objects
            try
            {
                // Builds a system information object only to check that the factory works, and
                // discards it. Only ArgumentNullException is caught here, so any other exception
                // propagates out of the constructor.
                new SystemInformationFactory(LogHelper).Create();
            }
            catch (ArgumentNullException ex)
            {
                // The failure is logged and construction continues, so the plugin is still marked
                // enabled afterwards.
                LogHelper.LogException("Failed to initialize installer encrypted data due to missing parameter", ex);
            }

            // Reset the state
            PluginInfo.PluginEnabled = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelemetryConsumerPlugin"/> class.
        /// </summary>
        /// <param name="agent">IAgent implementation reference to pass to new TelemetryConsumer</param>
        public TelemetryConsumerPlugin(IAgent agent) : this(agent, null)
        { }

        /// <summary>
        /// Finalizes an instance of the <see cref="TelemetryConsumerPlugin"/> class.
        /// </summary>
        ~TelemetryConsumerPlugin()
        {
            // Passes false so the managed members, the consumer and the task, are left alone
            // during finalization and only the base cleanup runs.
            Dispose(false);
        }

        /// <summary>
        /// Initializes the plugin
        /// </summary>
        public override void InitializePlugin()
        {
            // Reads the memory total without forcing a collection, while the exit log passes true
            // and forces a full collection before reading.
            LogHelper.LogVerbose($"{PluginName} - {MethodBase.GetCurrentMethod().Name} entry, memory={GC.GetTotalMemory(false)}");

            // Holding _syncObject keeps this setup from interleaving with the delayed startup,
            // StopPlugin or Dispose.
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("Telemetry Consumer Plugin - InitializePlugin called");

                    // The policy is loaded first because the startup delay below comes from it; on
                    // failure the state becomes InternalError and none of the lookups run.
                    if (!GetPolicy())
                    {
                        SetManagerState(ManagerState.InternalError);
                        return;
                    }

                    // Each failed lookup returns early, so the state is set to Active only after
                    // the policy, the aggregator and the upload plugin have all resolved.
                    _dataAggregatorPlugin = GetDataAggregator();
                    if (_dataAggregatorPlugin == null)
                    {
                        LogHelper.LogError("Failed to locate the Data Aggregator plugin");
                        SetManagerState(ManagerState.InternalError);
                        return;
                    }

                    // The upload plugin is resolved by its plugin GUID string; a null result stops
                    // initialization here.
                    _telemetryUploadPlugin = AcquireInterfaceFromPlugin<ITelemetryUploadPlugin>("7D3E6C00-44C9-442B-AF59-C24B12F44D22");
                    if (_telemetryUploadPlugin == null)
                    {
                        LogHelper.LogError("Failed to locate the Telemetry Upload plugin");
                        SetManagerState(ManagerState.InternalError);
                        return;
                    }

                    // The delay comes from the policy in minutes; for example, a
                    // DelayedStartupInMinutes of 2 gives a TimeSpan of 120 seconds.
                    SetDelayedStartNotification(TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));
                    SetManagerState(ManagerState.Active);
                });
            }
            LogHelper.LogVerbose($"{PluginName} - {MethodBase.GetCurrentMethod().Name} exit, memory={GC.GetTotalMemory(true)}");
        }

        /// <summary>
        /// Delayed startup notification (runs after initialize plugin has returned)
        /// </summary>
        /// <param name="cancellationToken"></param>
        public override void DelayedStartupNotification(CancellationToken cancellationToken)
        {
            // Takes the same lock as StopPlugin, so a stop request cannot run while the worker
            // task is being created.
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogTrace("Telemetry Consumer Plugin - DelayedStartupNotification called!");
                    try
                    {
                        // Exceptions from the upload initialization are logged here rather than
                        // propagated, so the flag below is still set.
                        InitializeTelemetryUpload(cancellationToken);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogException("Caught an exception", ex);
                    }

                    // Records only that the delayed startup has run; it does not show that the
                    // worker task was started.
                    _configurationInitialized = true;
                });
            }
        }

        private void InitializeTelemetryUpload(CancellationToken cancellationToken)
        {
            // The worker is started only if the provider initializes; otherwise no task exists and
            // no data is ever retrieved.
            if (_telemetryUploadPlugin.InitializeTelemetryUploadProvider())
            {
                // The delayed-startup token is passed on, and the main loop in OnThreadStart ends
                // once it is cancelled. LongRunning is used because the task blocks for the
                // plugin's lifetime.
                _telemetryTask = TaskFactory.StartTask(OnThreadStart, TaskCreationOptions.LongRunning, TaskScheduler.Current, cancellationToken);
            }
            else
            {
                LogHelper.LogError("Unable to initialize the TelemetryUpload plugin");
            }
        }

        /// <summary>
        /// Stops the plugin
        /// </summary>
        public override void StopPlugin()
        {
            // Force a lock
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    LogHelper.LogDebug("Telemetry Consumer Plugin - StopPlugin called.");

                    // The state becomes Stopping before the worker is cancelled.
                    SetManagerState(ManagerState.Stopping);

                    // Cancel first and then Wait, so the worker has left its loop before the
                    // wrapper is disposed and cleared.
                    _telemetryTask?.Cancel();
                    _telemetryTask?.Wait();
                    _telemetryTask?.Dispose();
                    // Clearing the field makes a repeated stop and the later Dispose skip the task
                    // through the null checks.
                    _telemetryTask = null;

                }, () => SetManagerState(ManagerState.Inactive));
            }
        }

        /// <summary>
        /// Reports only whether the delayed startup has completed, as recorded in
        /// _configurationInitialized.
        /// </summary>
        public TelemetryConfiguration GetTelemetryConfiguration()
        {
            return InvokeFunction(() => new TelemetryConfiguration { Initialized = _configurationInitialized });
        }

        /// <summary>
        /// On thread start method
        /// </summary>
        private void OnThreadStart(CancellationToken cancellationToken)
        {
            // Wait for Metadata to be ready to provide Telemetry data
            int tryCount = 0;
            // Polls readiness up to MaximumProviderCheckTrial times. Each pause waits on the
            // shutdown token's handle, so a shutdown ends the pause at once instead of after the
            // full 500 ms.
            while ((_telemetryUploadPlugin.IsTelemetryProviderReady() == false) &&
                (tryCount < MaximumProviderCheckTrial) &&
                (PluginShutdownCancelToken.IsCancellationRequested == false))
            {
                // Do not delete this WaitOne call.  It's needed to check the cancellation state.
                PluginShutdownCancelToken.WaitHandle.WaitOne(ProvideTrialInterval);
                // After 10 failed checks the loop exits, and the readiness check below decides
                // what happens next.
                tryCount++;
            }

            // Check if the service is already stopped
            if (PluginShutdownCancelToken.IsCancellationRequested == true)
            {
                // Shutdown is tested before readiness, so a stopping service returns quietly
                // without setting an error state.
                LogHelper.LogInfo("Exiting since the service is stopping");
                return;
            }

            // Readiness is checked again because the loop also ends when the trial count runs out.
            if (_telemetryUploadPlugin.IsTelemetryProviderReady() == false)
            {
                // Set the state as error
                LogHelper.LogError("Telemetry provider state is not ready to send event to Platinum SDK");

                // The worker returns after setting the error state, so no sources are registered
                // and no data is processed.
                SetManagerState(ManagerState.InternalError);
                return;
            }

            // Add the data sources
            AddDataSources();
            // Queues one notification per registered source and triggers the action, so data that
            // already exists is uploaded without waiting for a new event.
            RetrieveAllData();

            // The array order fixes the WaitAny indexes: 0 is plugin shutdown, 1 is task
            // cancellation and 2 is the primary action event.
            var handles = new[] {
                                    PluginShutdownCancelToken.WaitHandle,
                                    cancellationToken.WaitHandle,
                                    PrimaryAction.PerformActionEvent
                                };

            // Besides this condition, the loop also ends through the break when index 0 or 1 is
            // signalled.
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    // WaitAny returns the lowest index among the handles that are signalled, so a
                    // shutdown wins over a pending data request.
                    var val = WaitHandle.WaitAny(handles);
                    // Shutdown event or task cancel
                    if (val == 0 || val == 1)
                    {
                        LogHelper.LogInfo("Stop action received");
                        break;
                    }

                    // Request for data event
                    if (val == 2)
                    {
                        LogHelper.LogDebug("Retrieve data action received");
                        // The same token is passed down to the data queries made in ProcessData.
                        RetrieveData(cancellationToken);
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are logged and the loop continues, so a failing batch does not
                    // end the worker.
                    LogHelper.LogException("Exception caught in OnThreadStart", e);
                }
            }
        }

        /// <summary>
        /// Maps a provider GUID to the fixed name used for the upload and the status message; any
        /// unlisted provider gives an empty string.
        /// </summary>
        private string GetProviderName(Guid providerId)
        {
            LogHelper.LogDebug($"GetConsumerName called with providerId: {providerId}");
            string providerName = string.Empty;
            // Guid.ToString produces lowercase hex, so the value is upper-cased to match the case
            // labels.
            switch (providerId.ToString().ToUpperInvariant())
            {
                case "4B85556D-23AE-4F93-BA48-9EB59182040A":
                    providerName = "Endpoint";
                    break;
                case "4345CBAD-0910-48C1-B822-901A809A5590":
                    providerName = "BiosVerification";
                    break;
                case "88A0FEC3-7260-4F4E-B8FD-867B0EFBE09B":
                    providerName = "IoA";
                    break;
                case "B0A297AC-0063-4BA0-97BA-1BBE9BBBE283":
                    providerName = "BIOS Events";
                    break;
                case "D2BD5C2D-3869-4EB7-8723-9E17DFD6A79C":
                    providerName = "SecurityScore";
                    break;
                case "CB18BDDF-94DD-44E1-84CB-69912CBBC9A3":
                    providerName = "ME Verification";
                    break;
                case "A920586F-A0E2-40A6-A254-B8E17F65A560":
                    providerName = "SIEM Integration";
                    break;
            }
            LogHelper.LogDebug($"GetConsumerName returned {providerName}");
            return providerName;
        }

        /// <summary>
        /// Adds the data sources.
        /// </summary>
        /// <returns></returns>
        private void AddDataSources()
        {
            // Create our consumer
            _dataConsumer = _dataAggregatorPlugin.CreateConsumer(new Guid(PluginId));
            // The handler is attached to a consumer created under this plugin's own ID, and
            // Dispose detaches it before disposing the consumer.
            _dataConsumer.DataAvailable += OnDataAvailable;

            //Add by type
            var type = new VelaDataType();
            // Registers every source that the aggregator lists for this data type ID.
            _dataConsumer.AddDataSourcesByType(type.DataTypeId);

            // This provider ID is the one GetProviderName maps to "BIOS Events", and the queue ID
            // is the one ProcessData sends to ProcessBiosEvents.
            var biosEventsProviderId = new Guid("B0A297AC-0063-4BA0-97BA-1BBE9BBBE283");
            _dataConsumer.AddDataSource(biosEventsProviderId, _biosEventsQueue, DataSourceType.Queue);
        }

        /// <summary>
        /// Retrieve Data
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        private void RetrieveData(CancellationToken cancellationToken)
        {
            LogHelper.LogVerbose($"{PluginName} - {MethodBase.GetCurrentMethod().Name} entry, memory={GC.GetTotalMemory(false)}");
            LogHelper.LogTrace("RetrieveData - Begin");

            // The whole drain, uploads included, runs under the data lock, so OnDataAvailable
            // waits to add new entries until the batch is finished.
            lock (_syncDataObject)
            {
                foreach (var eventArgs in _dataAvailableList)
                {
                    // Locate the consumed data source
                    var consumedDataSource = _dataConsumer.Find(eventArgs);
                    // A notification that no registered source matches is logged and skipped, but
                    // it is still removed by the Clear below.
                    if (consumedDataSource == null)
                    {
                        LogHelper.LogWarning($"Failed to locate consumed data source [Provider={eventArgs.DataProviderId}, Source={eventArgs.DataSourceId}]");
                        continue;
                    }

                    // An empty result means no data was returned, the data had the wrong type, or
                    // the source ID is unknown; nothing is uploaded in those cases.
                    var dataCollection = ProcessData(consumedDataSource, eventArgs, cancellationToken);
                    if (dataCollection.Count == 0)
                    {
                        continue;
                    }
                    LogHelper.LogInfo($"Data to upload count: {dataCollection.Count}");
                    var providerName = GetProviderName(eventArgs.DataProviderId);
                    foreach (var data in dataCollection)
                    {
                        LogHelper.LogTrace("providerName: " + providerName);

                        // Each record is uploaded on its own, and the boolean result of the upload
                        // is kept in Success for the status report.
                        TelemetryUploadNotification uploadNotification = new TelemetryUploadNotification
                        {
                            ProviderName = providerName,
                            Data = data,
                            Success = _telemetryUploadPlugin.UploadTelemetryData(providerName, data)
                        };
                        // The whole notification, including the provider name, the pairs and the
                        // result, is serialized as indented JSON and becomes the status detail.
                        var jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(uploadNotification, Newtonsoft.Json.Formatting.Indented);
                        
                        //Fire action 
                        PrimaryAction.ReportStatus(
                            PrimaryActionStatusType.RequestInProgress,
                            "Telemetry Upload for " + providerName,
                            jsonStr, 
                            true
                            );

                    }
                }
                // Runs only after every entry has been handled. If anything in the loop throws,
                // this line is skipped, the entries stay queued and the next signal handles them
                // again.
                _dataAvailableList.Clear();

                //Fire the action
                PrimaryActionStatus pas;
                // Completes the primary action once per drain, after the per-record progress
                // reports.
                PrimaryAction.PrimaryActionCompleted(out pas);
                LogHelper.LogTrace("RetrieveData - End");
            }
            LogHelper.LogVerbose($"{PluginName} - {MethodBase.GetCurrentMethod().Name} exit, memory={GC.GetTotalMemory(true)}");
        }

        /// <summary>
        /// Builds synthetic notifications from the consumer's current sources, so the first drain
        /// queries every source once.
        /// </summary>
        private void RetrieveAllData()
        {
            LogHelper.LogInfo("Performing initial poll of all data sources");
            lock (_syncDataObject)
            {
                foreach (var dataSource in _dataConsumer.Sources)
                {
                    LogHelper.LogInfo($"Requesting data from Data Provider: {dataSource.DataProviderId}, Data Source: {dataSource.DataSourceId}, Data Source Type: {dataSource.DataSourceType}");
                    // The event arguments copy the provider, the source and the source type, so
                    // _dataConsumer.Find can later match them to the registered source.
                    var eventArgs = new SourceDataAvailableEventArgs(dataSource.DataProviderId, dataSource.DataSourceId, dataSource.DataSourceType);
                    _dataAvailableList.Add(eventArgs);
                }
            }
            PrimaryActionStatus pas;
            // Triggered after the data lock is released, so the drain can take the lock without
            // waiting on this method.
            PrimaryAction.PerformPrimaryAction(out pas);
        }

        /// <summary>
        /// Called when data is available
        /// </summary>
        /// <param name="sender">IDataConsumer</param>
        /// <param name="eventArgs">SourceDataAvailableEventArgs</param>
        public void OnDataAvailable(object sender, SourceDataAvailableEventArgs eventArgs)
        {
            InvokeFunction(() =>
            {
                LogHelper.LogTrace($"Received data available notification [Provider={eventArgs.DataProviderId}, Source={eventArgs.DataSourceId}]");
                // Only the enqueue holds the data lock, and it waits if a drain is in progress.
                lock (_syncDataObject) { _dataAvailableList.Add(eventArgs); } // Queue the data

                lock (_syncEventObject)
                {
                    //Fire the action
                    PrimaryActionStatus pas;
                    // Triggers the action outside the data lock, under its own lock, so the worker
                    // is asked to drain the list.
                    PrimaryAction.PerformPrimaryAction(out pas);
                }
            });
        }

        /// <summary>
        /// Retrieves the policy
        /// </summary>
        public bool GetPolicy()
        {
            // Returns true only when the proxy exists, the policy is available and a non-null
            // policy is returned; every other path returns false.
            return InvokeFunction(() =>
            {
                ITrustedDevicePolicyProxy policyProxy = GetPolicyProxy();
                if (policyProxy != null)
                {
                    if (policyProxy.PolicyAvailable)
                    {
                        // The policy is looked up by the section name "TelemetryConsumerPolicy".
                        var policy = policyProxy.GetPolicy<TelemetryConsumerPolicy>("TelemetryConsumerPolicy");

                        if (policy != null)
                        {
                            LogHelper.LogInfo("Successfully retrieved policy");

                            // Preserve the policy
                            _policy = policy;
                            // The retrieved values are written to the log right after the policy
                            // replaces the defaults.
                            _policy.LogPolicyValues(LogHelper);

                            // Replaces the initial DefaultIpcQueueSize with the value from the
                            // policy.
                            PrimaryAction.MaxIpcStatusQueueSize = _policy.MaxIpcStatusQueueSize;
                            return true;
                        }

                        LogHelper.LogError("Failed to retrieve policy");
                    }
                    else
                    {
                        // An unavailable policy is logged at info level, yet the method still
                        // returns false and initialization stops.
                        LogHelper.LogInfo("Policy is not available");
                    }
                }
                else
                {
                    LogHelper.LogError("Failed to locate the Policy Proxy plugin");
                }
                return false;
            });
        }

        /// <summary>
        /// Queries one source and converts its result into records, each a list of key/value pairs.
        /// The conversion is chosen by DataSourceId, not by provider.
        /// </summary>
        private List<List<KeyValuePair<string, string>>> ProcessData(IConsumedDataSource consumedDataSource, SourceDataAvailableEventArgs dataAvailable, CancellationToken? cancellationToken = null)
        {
            List<List<KeyValuePair<string, string>>> dataCollection = new List<List<KeyValuePair<string, string>>>();

            var data = consumedDataSource.Query(true, cancellationToken);
            // A null query result returns an empty collection, which RetrieveData skips.
            if (data == null)
            {
                LogHelper.LogTrace($"No data available from the consumed data source [Provider={dataAvailable.DataProviderId}, Source={dataAvailable.DataSourceId}]");
                return dataCollection;
            }

            // The provider name is used here only for the trace message.
            var providerName = GetProviderName(dataAvailable.DataProviderId);
            LogHelper.LogTrace("Uploading " + providerName + " Data to Telemetry");
            if (consumedDataSource.DataSourceId == _indicatorOfAttackGuid)
            {
                LogHelper.LogTrace("Data type is Indicators of Attack");
                ProcessIndicatorOfAttack(data, ref dataCollection);
            }
            else if (consumedDataSource.DataSourceId == _biosVerificationGuid)
            {
                LogHelper.LogTrace("Data type is BIOS Verification");
                ProcessBiosVerification(data, ref dataCollection);
            }
            else if (consumedDataSource.DataSourceId == _endpointDataGuid)
            {
                LogHelper.LogTrace("Data type is Endpoint Data");
                ProcessEndpointData(data, ref dataCollection);
            }
            else if (consumedDataSource.DataSourceId == _biosEventsQueue)
            {
                LogHelper.LogTrace("Data type is Bios Events Attributes");
                ProcessBiosEvents(data, ref dataCollection);
            }
            else if (consumedDataSource.DataSourceId == _securityScoreAssessmentGuid)
            {
                LogHelper.LogTrace("Data type is Security Score Publisher");
                ProcessSecurityScore(data, ref dataCollection);
            }
            else if (consumedDataSource.DataSourceId == _meVerificationGuid)
            {
                LogHelper.LogTrace("Data type is ME Verification Result");
                ProcessMEVerificationResult(data, ref dataCollection);
            }
            else if(consumedDataSource.DataSourceId == _siemIntegrationGuid)
            {
                LogHelper.LogTrace("Data type is SIEM Integration Telemetry");
                ProcessSiemIntegrationTelemetry(data, ref dataCollection);
            }
            else
            {
                // An unrecognized source ID returns the empty collection, so nothing is uploaded
                // for it.
                LogHelper.LogError($"Received an invalid data type: {data.GetType()}");
                return dataCollection;
            }
            return dataCollection;
        }

        /// <summary>
        /// Builds one record from a security score assessment; the measurement grades are
        /// upper-cased with the invariant culture.
        /// </summary>
        private void ProcessSecurityScore(object data, ref List<List<KeyValuePair<string, string>>> dataCollection)
        {
            LogHelper.LogInfo("ProcessSecurityScore begin");
            // Convert
            var securityScoreData = data as ISecurityScoreAssessmentCalculator;
            if (securityScoreData == null)
            {
                LogHelper.LogError($"Failed to convert security score assessment data, type = {data.GetType()}");
                return;
            }

            string timestamp;
            try
            {
                // Epoch seconds become a UTC DateTime formatted with the invariant culture; for
                // example, 0 gives "01/01/1970 00:00:00".
                timestamp = DateTimeOffset.FromUnixTimeSeconds(securityScoreData.EventPayload.EpochTimestamp).UtcDateTime.ToString(CultureInfo.InvariantCulture);
            }
            catch (ArgumentOutOfRangeException)
            {
                // FromUnixTimeSeconds throws for values outside the DateTimeOffset range; the
                // timestamp is then left empty and the record is still built.
                timestamp = string.Empty;
                LogHelper.LogDebug("Failed to convert security score unix time to UTC time data, type = " + securityScoreData.EventPayload.EpochTimestamp.ToString(CultureInfo.InvariantCulture));
            }

            // The Score value uses the current culture's ToString, while all the grade values are
            // converted through ToUpper with the invariant culture.
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("SecurityScore", securityScoreData.EventPayload.Score.ToString()),
                new KeyValuePair<string, string>("AntivirusDetectedAndEnabled", securityScoreData.EventPayload.Measurements.Antivirus.Grade.ToString().ToUpper(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("BIOSAdminPasswordSet", securityScoreData.EventPayload.Measurements.BiosAdminPasswordSet.Grade.ToString().ToUpper(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("BIOSVerification", securityScoreData.EventPayload.Measurements.BiosVerification.Grade.ToString().ToUpper(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("MEVerification", securityScoreData.EventPayload.Measurements.MEVerification.Grade.ToString().ToUpper(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("DiskEncryption", securityScoreData.EventPayload.Measurements.DiskEncryption.Grade.ToString().ToUpper(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("FirewallDetectedAndEnabled", securityScoreData.EventPayload.Measurements.Firewall.Grade.ToString().ToUpper(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("IndicatorsOfAttackDetected", securityScoreData.EventPayload.Measurements.BiosIoaDetection.Grade.ToString().ToUpper(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("TPMEnabled", securityScoreData.EventPayload.Measurements.Tpm.Grade.ToString().ToUpper(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("UtcTimeStamp", timestamp)
            };

            dataCollection.Add(values);
        }

        /// <summary>
        /// Builds one record from BIOS verification data; the flag is written as the literal
        /// strings "True" or "False".
        /// </summary>
        private void ProcessBiosVerification(object data, ref List<List<KeyValuePair<string, string>>> dataCollection)
        {
            // Convert
            var biosVerificationData = data as IBiosVerificationData;
            if (biosVerificationData == null)
            {
                LogHelper.LogError($"Failed to convert BIOS Verification data, type = {data.GetType()}");
                return;
            }

            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("ReturnCode", biosVerificationData.ReturnCode),
                new KeyValuePair<string, string>("BIOSVerification", biosVerificationData.BiosVerification),
                new KeyValuePair<string, string>("BIOSVersionOutOfDate", biosVerificationData.OutOfDateBiosVersion ? "True" : "False"),
                new KeyValuePair<string, string>("RecommendedBIOSVersion", biosVerificationData.OutOfDateBiosVersion ? biosVerificationData.RecommendedBiosVersion : string.Empty),
                new KeyValuePair<string, string>("UtcTimeStamp", biosVerificationData.CollectionTime.ToString(CultureInfo.InvariantCulture))
            };

            dataCollection.Add(values);
        }

        /// <summary>
        /// Builds one record per non-null attack chain, so a single result can yield several
        /// uploads.
        /// </summary>
        private void ProcessIndicatorOfAttack(object data, ref List<List<KeyValuePair<string, string>>> dataCollection)
        {
            // Convert
            var indicatorOfAttackData = data as IIoAData;
            if (indicatorOfAttackData == null)
            {
                LogHelper.LogError($"Record type {data.GetType()} is not in the expected format");
                return;
            }

            foreach (var chain in indicatorOfAttackData.ChainData)
            {
                IIndicatorOfAttackChainData iOAChainData;

                // A null chain is logged and skipped, and the remaining chains are still
                // processed.
                if (chain != null)
                {
                    iOAChainData = chain;
                }
                else
                {
                    LogHelper.LogError($"Failed to convert Indicator of Attack data, type = {data.GetType()}");
                    continue;
                }

                List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("Category", iOAChainData.Category),
                    new KeyValuePair<string, string>("ChainName", iOAChainData.ChainName),
                    new KeyValuePair<string, string>("UtcLastUpdated", iOAChainData.LastUpdated == DateTime.MinValue ? string.Empty : iOAChainData.LastUpdated.ToUniversalTime().ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("Percentage", iOAChainData.Percentage.ToString(CultureInfo.InvariantCulture)),
                    new KeyValuePair<string, string>("TriggerType", iOAChainData.TriggerType.ToString()),
                };

                // Each threat criterion adds a pair whose key has every ':' replaced by '_', so
                // "a:b" becomes "a_b", and whose boolean value is written as "True" or "False".
                foreach(var criterion in iOAChainData.ThreatCriteria)
                {
                    // Convert the key to confirm to correct data type
                    values.Add(new KeyValuePair<string, string>(criterion.Key.Replace(':', '_'), criterion.Value ? "True" : "False"));
                }

                dataCollection.Add(values);
            }
        }

        /// <summary>
        /// Builds one record from endpoint data, with the local timestamp converted to UTC.
        /// </summary>
        private void ProcessEndpointData(object data, ref List<List<KeyValuePair<string, string>>> dataCollection)
        {
            // Convert
            var endpointData = data as IEndpointDataInfo;
            if (endpointData == null)
            {
                LogHelper.LogError($"Failed to convert Endpoint data, type = {data.GetType()}");
                return;
            }

            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("BiosVersion", endpointData.BiosVersion),
                new KeyValuePair<string, string>("ImageId", endpointData.ImageId),
                new KeyValuePair<string, string>("UtcTimeStamp", endpointData.LocalTimeStamp == DateTime.MinValue ? string.Empty : endpointData.LocalTimeStamp.ToUniversalTime().ToString(CultureInfo.InvariantCulture))
            };

            dataCollection.Add(values);
        }

        /// <summary>
        /// Expects the queue contents as a List&lt;object&gt; and builds one record per
        /// BiosEventRecord; entries of any other type are skipped without a log entry.
        /// </summary>
        private void ProcessBiosEvents(object data, ref List<List<KeyValuePair<string, string>>> dataCollection)
        {
            List<object> dataQueue = data as List<object>;
            if (dataQueue == null)
            {
                LogHelper.LogError($"Record type {data.GetType()} is not in the expected format");
                return;
            }

            //Process each record in the queue individually
            foreach (var eventData in dataQueue)
            {
                var ev = eventData as BiosEventRecord;
                if (ev != null)
                {
                    LogHelper.LogTrace("eventData record is type BiosEventRecord");
                    try
                    {
                        // OldValue may be sent as null when the record has no previous value.
                        string newValue = String.Empty;
                        // oldValue starts as null, and through the ?. below a null old value is
                        // stored as a null pair value instead of throwing.
                        string oldValue = null;
                        ev.GetIoAEventData(out newValue, out oldValue, false);

                        List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("AttributeName", ev.EventCode.ToString()),
                            new KeyValuePair<string, string>("OldValue", oldValue?.ToLowerInvariant()),
                            new KeyValuePair<string, string>("NewValue", newValue.ToLowerInvariant()),
                            new KeyValuePair<string, string>("UtcLastUpdated", ev.Timestamp == DateTime.MinValue ? String.Empty :
                                ev.Timestamp.ToUniversalTime().ToString(CultureInfo.InvariantCulture))
                        };
                        // Each record is added inside its own try block, so a failing record does
                        // not drop the records that were already built or the ones that follow.
                        dataCollection.Add(values);

                    }
                    catch (Exception e)
                    {
                        LogHelper.LogException("Caught eception in ProcessBiosEvent", e);
                    }
                }
            }
        }
        /// <summary>
        /// Builds one record from an ME verification result; the UTC collection time is formatted
        /// with the invariant culture.
        /// </summary>
        private void ProcessMEVerificationResult(object data, ref List<List<KeyValuePair<string, string>>> dataCollection)
        {
            // Convert
            var meData = data as IMEVerificationResult;
            if (meData == null)
            {
                LogHelper.LogError($"Failed to convert ME Verification Result data, type = {data.GetType()}");
                return;
            }

            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("VerificationResult", meData.VerificationResult),
                new KeyValuePair<string, string>("UtcTimeStamp", meData.CollectionTimeUTC.ToString(CultureInfo.InvariantCulture))
            };

            dataCollection.Add(values);
        }

        /// <summary>
        /// Builds one record holding the count of enabled SIEM data connections and the event time.
        /// </summary>
        private void ProcessSiemIntegrationTelemetry(object data, ref List<List<KeyValuePair<string, string>>> dataCollection)
        {
            // Convert
            var siemData = data as ISiemIntegrationTelemetry;
            if (siemData == null)
            {
                LogHelper.LogError($"Failed to convert SIEM Integration Telemetry data, type = {data.GetType()}");
                return;
            }
            // DateTimeOffset.DateTime of an offset-zero value gives the UTC clock time with Kind
            // Unspecified. No catch surrounds this call, so an out-of-range epoch throws up to
            // RetrieveData.
            DateTime dateTime = DateTimeOffset.FromUnixTimeSeconds(siemData.EpochTimestamp).DateTime;
            List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("NumSiemDataConnectionsEnabled", siemData.NumSiemDataConnectionsEnabled.ToString(CultureInfo.InvariantCulture)),
                new KeyValuePair<string, string>("UtcTimeStamp", dateTime.ToString(CultureInfo.InvariantCulture))
            };

            dataCollection.Add(values);
        }

        #region IDisposable Support

        /// <summary>
        /// Makes repeated Dispose calls, and a finalizer run after a Dispose, do nothing.
        /// </summary>
        private bool _disposedValue = false; //!< To detect redundant calls

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing">True if disposing, false if not</param>
        protected override void Dispose(bool disposing)
        {
            // The cleanup below and the base dispose run only on the first call.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Lock and dispose
                    lock (_syncObject)
                    {
                        // The handler is detached before the consumer is disposed, so the consumer
                        // no longer references this plugin.
                        if (_dataConsumer != null)
                        {
                            _dataConsumer.DataAvailable -= OnDataAvailable;
                            _dataConsumer.Dispose();
                            _dataConsumer = null;
                        }
                        // Disposes any remaining task handle; after StopPlugin this is already
                        // null and is skipped.
                        _telemetryTask?.Dispose();
                        _telemetryTask = null;
                    }
                }

                // No unmanaged members to dispose

                _disposedValue = true;
                // The base class is disposed inside the guard, so it also runs only once.
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
