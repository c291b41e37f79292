/*
 * Exposes a secure event queue as a telemetry data source that consumers read in increments. The
 * constructor subscribes to the queue's NewEvents, so each batch of new events raises a
 * data-available notification under the queue name. GetData reads a JSON watermark from the
 * filter's Location and fetches events starting at its LastFetched time. It then writes an
 * advanced watermark back into Location, so the next call resumes after the newest delivered
 * event. With filtering off, the fetch starts from a default watermark and Location is left
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;

using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.DataProvider
{
    /// <summary>
    /// Represents a data source containing Secure Event Log telemetry data
    /// </summary>
    public class SecureEventLogDataSource : DataSource
    {
        private readonly SecureEventQueue _eventQueue;
        private readonly string _queueName;

        internal SecureEventLogDataSource(SecureEventQueue eq, string queueName, ILogHelper logHelper)
            : base(queueName, eq.EventQueueGuid, DataSourceType.Telemetry, logHelper)
        {
            this._eventQueue = eq;
            this._queueName = queueName;

            eq.NewEvents += Eq_NewEvents;
        }

        private void Eq_NewEvents(object sender, EventArgs e)
        {
            this.NotifyDataAvailable(_queueName);
        }

        public override object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true)
        {
            if (filter is null) throw new System.ArgumentNullException(nameof(filter));

            List<object> ret = new List<object>();
            // Without filtering, a fresh watermark is used, so the fetch starts from its default
            // LastFetched value.
            SecureEventLogHighWatermark watermark = (applyDataFilter) ? ProcessDataFilter(filter) : new SecureEventLogHighWatermark();

            IEnumerable<IEventData> events = _eventQueue.Fetch(watermark.LastFetched, severity: SeverityLevel.All);
            // Only a null result is treated as no data; an empty sequence continues and is handled
            // separately on each path below.
            if (events is null)
            {
                LogHelper.LogInfo($"No Secure Event Log telemetry data is available [Consumer={filter.DataConsumerId}]");
                return null;
            }

            var matchedEvents = events.ToList();
            if (applyDataFilter)
            {
                lock (matchedEvents)
                {
                    foreach (IEventData e in matchedEvents)
                    {
                        ret.Add(e);
                        // Tracks the largest timestamp among the delivered events, which becomes
                        // the next cookie.
                        if (e.Timestamp > watermark.LastFetched)
                        {
                            watermark.LastFetched = e.Timestamp;
                        }
                    }
                }

                if (ret.Count == 0) // don't give a cookie if fetch didn't provide anything (clients will be more likely to call us back)
                {
                    LogHelper.LogTrace($"Skipping Secure Event Log telemetry data since all timestamps" +
                        $" are less than the filter cutoff ({watermark.LastFetched.ToString(CultureInfo.InvariantCulture)}) [Consumer={filter.DataConsumerId}]");
                    return null;
                }

                // The extra millisecond keeps the next fetch from repeating the newest event. For
                // example, a newest event at 10:00:00.500 gives a cookie of 10:00:00.501.
                watermark.LastFetched = watermark.LastFetched.AddMilliseconds(1);
                // Writes the cookie into the caller's filter as JSON; ProcessDataFilter reads it
                // back on the next call.
                filter.Location = JsonConvert.SerializeObject(watermark);
            }
            else
            {
                // Unlike the filtered path, this returns an empty list rather than null when the
                // fetch yields nothing.
                ret.AddRange(matchedEvents);
            }

            LogHelper.LogInfo($"Transmitting {ret.Count} Secure Event Log telemetry record(s) to the consumed data source [Consumer={filter.DataConsumerId}]");
            return ret;
        }

        private SecureEventLogHighWatermark ProcessDataFilter(IDataFilter filter)
        {
            SecureEventLogHighWatermark watermark = null;

            // Null and blank Location both end with a default watermark; only null is logged as
            // collecting everything.
            if (filter.Location is null) // no watermark? collect everything!
            {
                LogHelper.LogTrace("Collect all Secure event log telemetry data");
            }
            else if (!string.IsNullOrWhiteSpace(filter.Location)) // try to parse DateTime cutoff in LOCATION field
            {
                try
                {
                    watermark = JsonConvert.DeserializeObject<SecureEventLogHighWatermark>(filter.Location);
                    LogHelper.LogTrace("Collecting Secure event log telemetry data after " + watermark.LastFetched.ToString(CultureInfo.InvariantCulture));
                }
                catch (Exception)
                {
                    // A Location that cannot be parsed is logged, and collection falls back to the
                    // default watermark instead of failing the call.
                    LogHelper.LogError("Failed to parse Secure event log telemetry data cutoff date (" + filter.Location + ")");
                }
            }

            return (watermark ?? new SecureEventLogHighWatermark());
        }
    }
}
