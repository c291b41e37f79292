/*
 * Follows the BIOS event queues of the secure event log plug-in and runs their new events through
 * the IoA detection engine. InitializePlugin loads the policy, falling back to the default one,
 * and builds the retriever, engine, both state-change processors and the data consumer. Processing
 * starts either from the consumer's DataAvailable event or from the delayed startup notification,
 * and both paths end in Process. The steps there are: events to threat events and attribute
 * states, then engine changes, filtering, reporting to both processors, telemetry upload and
 * status. _syncObject serializes initialization, stopping and every processing round.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.IPC;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.SelCrypt;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.TorritixBVInterface;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA
{
    /// <summary>
    /// Indicators of attack: follows the BIOS event queues of the secure event log, runs the threat chains of the
    /// policy over their events, and reports the chains' state changes to the IoA event queue and the Windows event
    /// log and their state as data (security score, SIEM, telemetry). Its id is that of its console panel, which
    /// asks it for its primary action.
    /// </summary>
    [Plugin(PluginId, PluginName, Version = PluginVersion)]
    public class IndicatorsOfAttackPlugin : TrustedDevicePluginBase, IDataProvider
    {
        public const string PluginId = "88A0FEC3-7260-4F4E-B8FD-867B0EFBE09B";
        public const string PluginName = "Indicators of Attack Plugin";
        public const string PluginVersion = "1.0";
        private const string PluginLogId = "IOA";
        /// <summary>
        /// Used both to acquire the secure event log plug-in's interface and as the owner id of
        /// every BIOS queue the consumer subscribes to.
        /// </summary>
        private const string SecureEventLogPluginId = "B0A297AC-0063-4BA0-97BA-1BBE9BBBE283";

        /// <summary>
        /// The BIOS event queues of the BIOS event capture plug-in (current and legacy).
        /// </summary>
        private static readonly Guid[] BiosEventQueues =
        {
            new Guid("{B69D5E24-14C9-428A-B62E-CCDCCB20DDB1}"),
            new Guid("{56EA5450-60C1-4C3C-B2AE-E19A371F7EFB}")
        };

        /// <summary>
        /// Shared by InitializePlugin, StopPlugin and Process, so a processing round never sees
        /// components half built or half torn down.
        /// </summary>
        private readonly object _syncObject = new object();
        /// <summary>
        /// Starts as a default policy so _policy is never null, even when the policy proxy has
        /// nothing for the group.
        /// </summary>
        private IIoAPolicy _policy = new IoAPolicy();
        /// <summary>
        /// This and the following fields stay null until InitializePlugin gets past the plug-in
        /// lookup.
        /// </summary>
        private IIoADetectionEngine _engine;
        private SecureEventLogEventRetriever _retriever;
        private SecureEventLogThreatStateChangeProcessor _selProcessor;
        private EventLogThreatStateChangeProcessor _eventLogProcessor;
        private IDataConsumer _dataConsumer;

        public IndicatorsOfAttackPlugin(IAgent agent)
            : base(agent, new Guid(PluginId), null, PluginLogId)
        {
            // The version is the assembly's file version, or PluginVersion when the file has none.
            PluginInfo = new AgentPluginInfo
            {
                PluginName = PluginName,
                PluginGuid = PluginGuid,
                PluginVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion ?? PluginVersion,
                PluginApiVersion = PluginVersion,
                PluginDescription = Resources.PluginDescriptionIOAEvents,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = true
            };
            PrimaryAction = new PrimaryAction(this, TaskFactory, "Indicators of Attack", 50);
        }

        /// <summary>
        /// The threat chains' current state.
        /// </summary>
        public IEnumerable<IThreatChain> ThreatChains => _engine?.ThreatChains ?? Enumerable.Empty<IThreatChain>();

        public override void InitializePlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    SetManagerState(ManagerState.Initializing);
                    // A missing proxy or a missing group both yield null here, which keeps the
                    // default policy.
                    var policy = GetPolicyProxy()?.GetPolicy<IoAPolicy>(IoAPolicy.PolicyName);
                    if (policy != null)
                    {
                        _policy = policy;
                    }

                    // Logs the effective values, whichever source they came from.
                    _policy.LogPolicyValues(LogHelper);

                    var sel = AcquireInterfaceFromPlugin<ISecureEventLogPlugin>(SecureEventLogPluginId);
                    var aggregator = GetDataAggregator();
                    // With either dependency missing nothing else is built, so _dataConsumer stays
                    // null and PerformIoADetection becomes a no-op.
                    if (sel == null || aggregator == null)
                    {
                        PrimaryAction.LogAndReportError("Failed to locate the Secure Event Log or Data Aggregator plugin");
                        SetManagerState(ManagerState.Error);
                        return;
                    }

                    _retriever = new SecureEventLogEventRetriever(LogHelper);
                    _engine = new IoADetectionEngine(Agent, LogHelper)
                    {
                        IoADataSource = new IoADataSource(LogHelper, new SecureStorage(Agent, LogHelper?.Instance))
                    };
                    // A policy without usable chains is only a warning; the plug-in still goes
                    // active with whatever chains were set up.
                    if (!_engine.InitializeChains(_policy.ThreatChainPolicies))
                    {
                        LogHelper.LogWarning("No threat chain could be set up from the policy");
                    }

                    AddSource(_engine.IoADataSource);
                    // Registers the plug-in as an IDataProvider; StopPlugin removes it again,
                    // together with the engine's source.
                    GetDataCollector().AddProvider(this);

                    _selProcessor = new SecureEventLogThreatStateChangeProcessor(Agent, LogHelper, sel, _policy.IoAEventLogRetentionPeriodInDays);
                    _eventLogProcessor = new EventLogThreatStateChangeProcessor(LogHelper, new WindowsEventLogger(null, null));

                    _dataConsumer = aggregator.CreateConsumer(PluginGuid);
                    // Both the current and the legacy queue are subscribed, so events from either
                    // reach Process.
                    foreach (var queue in BiosEventQueues)
                    {
                        _dataConsumer.AddDataSource(new Guid(SecureEventLogPluginId), queue, DataSourceType.Telemetry);
                    }

                    // The handler is attached only after every component exists, because Process
                    // uses them without null checks.
                    _dataConsumer.DataAvailable += OnDataAvailable;
                    // For example, DelayedStartupInMinutes = 5 requests the startup notification
                    // five minutes from now.
                    SetDelayedStartNotification(TimeSpan.FromMinutes(_policy.DelayedStartupInMinutes));
                    SetManagerState(ManagerState.Active);
                });
            }
        }

        /// <summary>
        /// Once the startup delay has passed, the events logged so far are run through the chains.
        /// </summary>
        public override void DelayedStartupNotification(CancellationToken cancellationToken)
        {
            // Queries every subscribed queue rather than one source, so events logged before
            // startup are picked up too.
            PerformIoADetection();
        }

        public override void StopPlugin()
        {
            lock (_syncObject)
            {
                InvokeFunction(() =>
                {
                    SetManagerState(ManagerState.Stopping);
                    if (_dataConsumer != null)
                    {
                        // Unsubscribing before disposing stops further DataAvailable calls into
                        // Process.
                        _dataConsumer.DataAvailable -= OnDataAvailable;
                        _dataConsumer.Dispose();
                        _dataConsumer = null;
                    }

                    if (_engine?.IoADataSource != null)
                    {
                        RemoveSource(_engine.IoADataSource);
                    }

                    GetDataCollector()?.RemoveProvider(this);
                    _selProcessor?.Dispose();
                    // Cleared so that Dispose does not dispose it a second time.
                    _selProcessor = null;
                }, () => SetManagerState(ManagerState.Stopped));
            }
        }

        /// <summary>
        /// Runs the new events of the BIOS event queues through the threat chains and reports the changes.
        /// </summary>
        public void PerformIoADetection()
        {
            InvokeFunction(() =>
            {
                // Null before a successful initialization and after StopPlugin.
                if (_dataConsumer == null)
                {
                    return;
                }

                // The source list is copied before the queries run.
                foreach (var source in _dataConsumer.Sources.ToList())
                {
                    Process(source.Query());
                }
            });
        }

        /// <summary>
        /// Exceptions are logged here instead of propagating back into the aggregator that raised
        /// the event.
        /// </summary>
        private void OnDataAvailable(object sender, SourceDataAvailableEventArgs e)
        {
            try
            {
                // Find maps the event to its subscribed source; a null consumer or an unknown
                // source means nothing to do.
                var source = _dataConsumer?.Find(e);
                if (source != null)
                {
                    Process(source.Query());
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException("Processing new BIOS events failed", ex);
            }
        }

        private void Process(object data)
        {
            // Only IEventData items are kept. For example, a query yielding three objects of which
            // two are IEventData gives a list of two; a result that is not an enumerable of
            // objects gives null.
            var events = (data as IEnumerable<object>)?.OfType<IEventData>().ToList();
            if (events == null || events.Count == 0)
            {
                return;
            }

            lock (_syncObject)
            {
                var threatEvents = _retriever.RetrieveEvents(events);
                // Both inputs come from the same event list, so the threat events and the
                // attribute states describe the same batch.
                var changes = _engine.ProcessIncomingEvents(threatEvents, _retriever.RetrieveCurrentAttributeStates(events)).ToList();
                // Only the changes the secure event log processor lets through are recorded and
                // written to the Windows event log.
                var newChanges = _selProcessor.FilterAttacks(changes, false).ToList();
                _selProcessor.ProcessThreatStateChanges(newChanges);
                _eventLogProcessor.ProcessThreatStateChanges(newChanges);
                // Telemetry is uploaded after every round, even when no change survives the
                // filter.
                _engine.UploadTelemetryData();
                // The count is that of the filtered changes, so a round whose changes are all
                // filtered out reports 0.
                PrimaryAction.ReportStatus(PrimaryActionStatusType.Completed, $"{newChanges.Count} threat state change(s)");
            }
        }

        /// <summary>
        /// Only the state-change processor is released here; StopPlugin handles the consumer and
        /// the data sources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _selProcessor?.Dispose();
                _selProcessor = null;
            }

            base.Dispose(disposing);
        }
    }
}
