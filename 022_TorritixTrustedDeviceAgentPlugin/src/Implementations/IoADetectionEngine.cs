/*
 * Holds the set of threat chains built from policies and feeds incoming events through them.
 * InitializeChains must run once first, creating one chain per policy. ProcessIncomingEvents then
 * passes every event to every chain and returns the state changes the chains report, sorted by
 * chain identifier. UploadTelemetryData rebuilds the telemetry chain data from the current chains
 * and signals that data is available. It does so only after the data aggregator plugin has been
 * located through the hosting agent and an IoADataSource has been assigned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DaldeLix.Interfaces;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    public class IoADetectionEngine : IIoADetectionEngine
    {
        #region Fields

        private readonly IAgent _agent;

        private readonly ILogHelper LogHelper;

        /// <summary>
        /// Filled only by InitializeChains and never cleared here, so a non-empty list marks that a
        /// policy has been applied.
        /// </summary>
        private readonly List<IThreatChain> _threatChains;

        /// <summary>
        /// Cached after the first successful lookup; it stays null after a failed one, so each
        /// later call searches again.
        /// </summary>
        private IDataCollector _dataAggregatorPlugin;
        
        #endregion

        #region Constructors

        /// <param name="agent">Agent hosting the plugin</param>
        /// <param name="logHelper">Logging interface</param>
        public IoADetectionEngine(IAgent agent, ILogHelper logHelper)
        {
            // Arguments are stored without checks; every logging call uses the null-conditional
            // operator, so a null logger only silences logging.
            _agent = agent;
            LogHelper = logHelper;
            _threatChains = new List<IThreatChain>();
        }

        public IoADataSource IoADataSource { get; set; }

        #endregion

        #region IIoADetectionEngine methods

        public IEnumerable<IThreatChain> ThreatChains => _threatChains;

        /// <param name="threatChainPolicies">Collection of policies</param>
        public bool InitializeChains(IEnumerable<IThreatChainPolicy> threatChainPolicies)
        {
            LogHelper?.LogDebug("InitializeChains - (begin)");

            //  Verify parameters.
            var policies = threatChainPolicies?.ToList();
            if (policies == null || policies.Count == 0)
            {
                LogHelper?.LogError("InitializeChains - Policy is invalid");
                return false;
            }

            //  Verify whether a policy was already applied.
            if (_threatChains.Any())
            {
                LogHelper?.LogError("InitializeChains - Policy has already been applied");
                return false;
            }

            //  Process each policy, verify their schema and instantiate chains.
            LogHelper?.LogTrace($"{nameof(InitializeChains)} - Processing {policies.Count} policy chains");
            var inputChainCount = 0;
            var outputChainCount = 0;

            foreach (var policy in policies)
            {
                ++inputChainCount;

                try
                {
                    var threatChain = new ThreatChain(LogHelper);
                    //  Set threat chain policy.
                    if (!threatChain.ApplyPolicy(policy))
                    {
                        LogHelper?.LogWarning("InitializeChains - Threat chain failed to apply policy");
                        // A chain whose policy is rejected, or whose creation throws, is dropped
                        // while the remaining policies are still processed.
                        continue;
                    }

                    _threatChains.Add(threatChain);
                    ++outputChainCount;
                }
                catch (Exception ex)
                {
                    LogHelper?.LogException("InitializeChains - Threat chain generation failed", ex);
                }
            }

            LogHelper?.LogTrace($"{nameof(InitializeChains)} - Chain initialization completed: " +
                $"output chains {outputChainCount}, " +
                $"input policies {inputChainCount}");
            LogHelper?.LogDebug("InitializeChains - (end)");
            // True only when every policy produced a chain. With 3 policies and 2 applied this
            // returns false, yet the 2 chains remain active.
            return (outputChainCount > 0) && (outputChainCount == inputChainCount);
        }

        /// <param name="events">Collection of events</param>
        /// <param name="attribStates">Collection of attribute states</param>
        public IEnumerable<IThreatStateChange> ProcessIncomingEvents(
            IEnumerable<IThreatEvent> events, IDictionary<BIOSGeneratedEventCode, string> attribStates)
        {
            LogHelper?.LogDebug("ProcessIncomingEvents - (begin)");

            var threatStateChanges = new ConcurrentQueue<IThreatStateChange>();

            if (events == null)
            {
                LogHelper?.LogError("ProcessIncomingEvents - Events list is invalid");
                // A null event list yields an empty result rather than an exception.
                return threatStateChanges;
            }

            //  Process events, each chain on its own.
            Parallel.ForEach(_threatChains, threatChain =>
            {
                foreach (var threatEvent in events)
                {
                    try
                    {
                        var change = threatChain.ProcessThreatEvent(threatEvent, attribStates, true, true);
                        if (change != null)
                        {
                            threatStateChanges.Enqueue(change);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper?.LogException("ProcessIncomingEvents - Threat chain event processing failed", ex);
                    }
                }
            });

            //  Collect the results and sort them by the chain identifier.
            var orderedChanges = threatStateChanges.ToList().OrderBy(x => x.ChainIdentifier).ToList();

            foreach (var change in orderedChanges)
            {
                LogHelper?.LogInfo($"{nameof(ProcessIncomingEvents)} - State change detected: chain {change.ChainIdentifier}, state {change.PreviousState} => {change.CurrentState}");
            }

            LogHelper?.LogDebug("ProcessIncomingEvents - Event processing succeeded");
            LogHelper?.LogDebug("ProcessIncomingEvents - (end)");

            //  Return chains that have escalated or de-escalated.
            return orderedChanges;
        }

        public bool UploadTelemetryData()
        {
            // The aggregator result serves only as a gate here; without it nothing is uploaded.
            if (AcquireInterfaceForDataAggregator() == null)
            {
                return false;
            }

            if (IoADataSource == null)
            {
                LogHelper?.LogError("Missing telemetry data object needed to upload data");
                return false;
            }

            // Clearing first keeps repeated uploads from piling up chain entries before every
            // current chain is processed again.
            IoADataSource.IoAData.ChainData.Clear();
            foreach (IThreatChain threatChain in _threatChains)
            {
                IoADataSource.Process(threatChain);
            }

            IoADataSource.NotifyDataAvailable();
            return true;
        }
        #endregion

        #region Private Methods

        private IDataCollector AcquireInterfaceForDataAggregator()
        {
            if (_dataAggregatorPlugin != null)
            {
                return _dataAggregatorPlugin;
            }

            LogHelper?.LogInfo("AcquireInterfaceForDataAggregator - Searching for data aggregator plugin");
            // The lookup result is cast directly, so a plugin that does not implement
            // IDataCollector makes the cast throw to the caller.
            _dataAggregatorPlugin = (IDataCollector)_agent.FindPluginByGuid(new Guid("76E7501D-6E8B-4CFF-AF28-CF3AE0D60A74"));
            if (_dataAggregatorPlugin == null)
            {
                LogHelper?.LogError("AcquireInterfaceForDataAggregator - Failed to locate the Data Aggregator plugin");
            }

            return _dataAggregatorPlugin;
        }

        #endregion
    }
}
