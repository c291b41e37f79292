/*
 * Turns secure event log records into threat events, or into a map of the latest attribute code
 * per BIOS event code. Both methods take the same kind of list, keep only BiosEventRecord entries
 * and log each stage through the injected log helper, which is their only shared state. A null or
 * empty list, or one with no supported records, yields an empty result rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    /// <summary>
    /// An IEventRetriever implementation for retrieving events from the agent's secure event log.
    /// </summary>
    /// <seealso cref="IEventRetriever" />
    public class SecureEventLogEventRetriever : IEventRetriever
    {
        /// <summary>
        /// Required by every method; the constructor rejects null, so the methods call it without
        /// null checks.
        /// </summary>
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureEventLogEventRetriever"/> class.
        /// </summary>
        /// <param name="logHelper">The log helper.</param>
        /// <exception cref="ArgumentNullException"><paramref name="logHelper"/> is <c>null</c>.</exception>
        public SecureEventLogEventRetriever(ILogHelper logHelper)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
        }

        #region IEventRetriever

        public IEnumerable<IThreatEvent> RetrieveEvents(List<Sel.Interfaces.IEventData> events)
        {
            _logHelper.LogDebug($"{nameof(this.RetrieveEvents)} - (begin)");

            // Created before any checks so that null, empty or unsupported input still returns an
            // empty, non-null sequence.
            var threatEvents = new List<IThreatEvent>();

            if (events != null && events.Any())
            {
                _logHelper.LogDebug($"{nameof(this.RetrieveEvents)} - Filtering unknown message formats from {events.Count} events");
                // Entries of any other IEventData type are dropped silently; for example, 5 events
                // of which 3 are BiosEventRecord leave 3 to convert.
                var supportedEvents = events.Where(ev => ev is BiosEventRecord).ToList(); // <-- Sanity check - filter out unknown formats

                if (supportedEvents.Any())
                {
                    _logHelper.LogDebug($"{nameof(this.RetrieveEvents)} - Converting {supportedEvents.Count} remaining events");
                    // Each remaining record becomes exactly one ThreatEvent, in input order.
                    threatEvents.AddRange(supportedEvents.Select(eventData => new ThreatEvent(eventData)));
                    foreach (var evt in threatEvents)
                    {
                        _logHelper.LogInfo($"{nameof(this.RetrieveEvents)} - Event '{evt.AttributeCode}' => '{evt.UpdatedValue}' @ {evt.EventData.Timestamp}");
                    }
                }
                else
                {
                    _logHelper.LogDebug($"{nameof(this.RetrieveEvents)} - No relevant events remain");
                }
            }
            else
            {
                _logHelper.LogDebug($"{nameof(this.RetrieveEvents)} - No events available ");
            }

            _logHelper.LogDebug($"{nameof(this.RetrieveEvents)} - (end)");
            // The list is filled before returning, so callers enumerating the result trigger no
            // further conversion or logging.
            return threatEvents;
        }

        /// <summary>
        /// Builds a dictionary keyed by each record's EventCode, holding the lowercased attribute
        /// code taken from that record.
        /// </summary>
        public System.Collections.Generic.IDictionary<Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums.BIOSGeneratedEventCode, string> RetrieveCurrentAttributeStates(System.Collections.Generic.List<Sel.Interfaces.IEventData> events)
        {
            _logHelper.LogDebug($"{nameof(this.RetrieveCurrentAttributeStates)} - (begin)");
            var stateMap = new System.Collections.Generic.Dictionary<Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums.BIOSGeneratedEventCode, string>();

            if (events != null && events.Any())
            {
                _logHelper.LogDebug($"{nameof(this.RetrieveCurrentAttributeStates)} - Filtering unknown message formats from {events.Count} events");
                var supportedEvents = events.OfType<BiosEventRecord>().ToList(); // <-- Sanity check - filter out unknown formats

                if (supportedEvents.Any())
                {
                    _logHelper.LogDebug($"{nameof(this.RetrieveCurrentAttributeStates)} - Converting {supportedEvents.Count} remaining events");
                    foreach (var eventData in supportedEvents)
                    {
                        // Only the attributeCode output feeds the map below.
                        eventData.GetIoAEventData(out var attributeCode, out var updatedValue, false);
                        // The indexer overwrites existing keys, so when several records share an
                        // event code the one latest in list order wins; for example, records A
                        // then B with the same code leave B's value. Invariant lowercasing keeps
                        // the stored text independent of the machine's culture.
                        stateMap[eventData.EventCode] = attributeCode.ToLowerInvariant();
                    }
                    // Logged after the loop so that each event code appears once, with its final
                    // value.
                    foreach (var kv in stateMap)
                    {
                        _logHelper.LogInfo($"{nameof(this.RetrieveCurrentAttributeStates)} - Attribute '{kv.Key}' => '{kv.Value}'");
                    }
                }
                else
                {
                    _logHelper.LogDebug($"{nameof(this.RetrieveCurrentAttributeStates)} - No relevant events remain");
                }
            }
            else
            {
                _logHelper.LogDebug($"{nameof(this.RetrieveCurrentAttributeStates)} - No events available for conversion");
            }

            _logHelper.LogDebug($"{nameof(this.RetrieveCurrentAttributeStates)} - (end)");
            return stateMap;
        }
        #endregion
    }
}
