/*
 * Serves a cached IFilterableData object to data consumers and re-collects it when its collection
 * time is older than the policy's stale limit. Each consumer passes a JSON-encoded DataFilter in
 * IDataFilter.Location, which ProcessDataFilter parses. GetData returns null when the consumer's
 * high-water mark is already past the last collection. Otherwise it writes a newer mark back into
 * Location and returns the data. SetPolicy can replace the policy between calls, and the next
 * GetData reads the new stale limit.
 */
using System;
using System.Globalization;
using System.Threading;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.BaseClasses
{
    public class FilterableDataSource : DataSource
    {
        private readonly IFilterableData _data;
        private readonly ILogHelper _logHelper;

        private ISecurityScoreDataCollectorPolicy _policy;
        private readonly TimeSpan? _timeSpan;

        /// <inheritdoc />
        public FilterableDataSource(
            string srcName,
            Guid srcId,
            DataSourceType srcType,
            IFilterableData data,
            ISecurityScoreDataCollectorPolicy policy,
            ILogHelper logHelper,
            TimeSpan? timeSpan = null)
            : base(srcName, srcId, srcType, logHelper)
        {
            _data = data ?? throw new ArgumentNullException(nameof(data));
            _policy = policy ?? throw new ArgumentNullException(nameof(policy));
            _logHelper = logHelper;
            _timeSpan = timeSpan;

            AddDataType(new SecurityScoreDataType());
        }

        /// <inheritdoc />
        public override object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }
            // check the current data age
            // if stale, then collect it again
            if ((DateTime.Now - _data.LocalCollectionTime).TotalMinutes > _policy.StaleDataInMinutes)
            {
                // Example: with a stale limit of 5 and data collected 6 minutes ago, 6 > 5, so
                // collection runs synchronously before the filter check. At exactly 5 minutes it
                // does not run.
                _data.CollectData(_timeSpan, cancellationToken);
            }

            if (applyDataFilter)
            {
                DataFilter dataFilter = ProcessDataFilter(filter);

                // A mark later than the last collection means this consumer already received the
                // current data, so null tells it there is nothing new.
                if (dataFilter.HighWaterMark > _data.LocalCollectionTime)
                {
                    return null;
                }

                // Update high water mark with 1 ms extra as older data is still valid
                dataFilter.HighWaterMark = _data.LocalCollectionTime.AddMilliseconds(1);
                // Trace: collection time T gives mark T+1 ms. A repeat call before the next
                // collection finds T+1 ms > T and returns null. The mark reaches the consumer's
                // next call only through this Location string.
                filter.Location = JsonConvert.SerializeObject(dataFilter);
            }

            _logHelper.LogInfo($"Transmitting {DataSourceName} telemetry to the consumed data source [Consumer={filter.DataConsumerId}]");
            
            return _data;
        }

        /// <inheritdoc />
        public void NotifyDataAvailable()
        {
            NotifyDataAvailable(DataSourceName + " telemetry data");
        }

        public void SetPolicy(ISecurityScoreDataCollectorPolicy policy)
        {
            _policy = policy ?? throw new ArgumentNullException(nameof(policy));
        }

        private DataFilter ProcessDataFilter(IDataFilter filter)
        {
            DataFilter dataFilter = null;

            // A null, empty or whitespace Location falls through to a default DataFilter.
            if (string.IsNullOrWhiteSpace(filter.Location))
            {
                // do nothing - we don't have a data filter - there's nothing to process
                _logHelper.LogTrace("Collect all " + DataSourceName + " telemetry data");
            }
            else
            {
                try
                {
                    // The JSON text null deserializes to null, so the log line below throws inside
                    // this try and ends in the catch, just like malformed JSON.
                    dataFilter = JsonConvert.DeserializeObject<DataFilter>(filter.Location);
                    _logHelper.LogTrace("Collecting " + DataSourceName + " telemetry data after " + dataFilter.HighWaterMark.ToString(CultureInfo.InvariantCulture));
                }
                catch (Exception)
                {
                    // if this fails for any reason, just return everything
                    _logHelper.LogError($"Failed to parse {DataSourceName} telemetry data cutoff date ({filter.Location})");
                }
            }

            // Callers never get null; a missing or unparsable filter becomes a fresh default.
            return dataFilter ?? new DataFilter();
        }
    }
}
