/*
 * Provides a base for data sources that keeps an identity, a locked list of data types unique by
 * id, and a DataAvailable event, plus a verification source that holds the latest result. A
 * producer calls UpdateResult and then NotifyDataAvailable, so consumers that react by calling
 * GetData read the new result. GetData uses the filter's Location as a per-consumer high-water
 * mark of collection-time ticks, so each result is returned to that consumer once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.DataAggregator
{
    /// <summary>
    /// Base of the plug-ins' data sources: identity, data types and the data-available notification.
    /// </summary>
    public abstract class DataSource : IDataSource
    {
        private readonly List<DataType> _dataTypes = new List<DataType>();

        protected DataSource(string dataSourceName, Guid dataSourceId, DataSourceType dataSourceType, ILogHelper logHelper)
        {
            DataSourceName = dataSourceName;
            DataSourceId = dataSourceId;
            DataSourceType = dataSourceType;
            LogHelper = logHelper;
        }

        public string DataSourceName { get; }

        public Guid DataSourceId { get; }

        public DataSourceType DataSourceType { get; }

        public IEnumerable<DataType> DataTypes
        {
            get
            {
                lock (_dataTypes)
                {
                    // Returns a snapshot copy, so callers can enumerate it while AddDataType
                    // changes the list on another thread.
                    return _dataTypes.ToList();
                }
            }
        }

        protected ILogHelper LogHelper { get; }

        public event EventHandler<SourceDataAvailableEventArgs> DataAvailable;

        public abstract object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true);

        protected void AddDataType(DataType dataType)
        {
            if (dataType == null)
            {
                throw new ArgumentNullException(nameof(dataType));
            }

            lock (_dataTypes)
            {
                // A type whose DataTypeId is already listed is ignored without error, and the
                // instance added first is kept.
                if (_dataTypes.All(t => t.DataTypeId != dataType.DataTypeId))
                {
                    _dataTypes.Add(dataType);
                }
            }
        }

        /// <summary>
        /// Tells the consumers of this source that new data can be queried.
        /// </summary>
        protected void NotifyDataAvailable(string description)
        {
            LogHelper?.LogTrace($"Notifying consumers: {description} [Source={DataSourceId}]");
            // Handlers run synchronously on the notifying thread. With no subscribers nothing is
            // raised, but the trace is still logged.
            DataAvailable?.Invoke(this, new SourceDataAvailableEventArgs(Guid.Empty, DataSourceId, DataSourceType, description));
        }
    }

    /// <summary>
    /// Data source of a verification plug-in: it serves the latest verification result, each result once per
    /// consumer (the filter keeps the collection time of the last one served).
    /// </summary>
    public class VerificationDataSource : DataSource
    {
        private readonly object _sync = new object();
        private IVerificationResult _result;

        /// <summary>
        /// The main data type of the source.
        /// </summary>
        protected DataType _dataType;

        public VerificationDataSource(string dataSourceName, Guid dataSourceId, DataSourceType dataSourceType, ILogHelper logHelper)
            : base(dataSourceName, dataSourceId, dataSourceType, logHelper)
        {
        }

        public IVerificationResult Result
        {
            get
            {
                lock (_sync)
                {
                    return _result;
                }
            }
        }

        public void UpdateResult(IVerificationResult result)
        {
            lock (_sync)
            {
                _result = result;
            }
        }

        public void NotifyDataAvailable()
        {
            // When _dataType is unset, the name part is empty, giving "Name  data" with two
            // spaces.
            NotifyDataAvailable($"{DataSourceName} {_dataType?.DataTypeName} data");
        }

        public override object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            // Reads the result once through the locked getter, so a concurrent UpdateResult cannot
            // change the result partway through this call.
            var result = Result;
            if (result == null)
            {
                return null;
            }

            // When applyDataFilter is false, the current result is returned and the filter is left
            // unchanged.
            if (applyDataFilter)
            {
                var collected = result.CollectionTimeUTC.Ticks;
                // An empty or unparsable Location, as on a consumer's first call, serves the
                // result. If Location holds 500 and collected is 500, the call returns null. A
                // result older than the mark is also withheld.
                if (long.TryParse(filter.Location, out var highWaterMark) && highWaterMark >= collected)
                {
                    return null;
                }

                // Written in invariant culture so TryParse reads it back on the next call. Each
                // consumer must reuse its own filter object for the mark to persist.
                filter.Location = collected.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }

            return result;
        }
    }
}
