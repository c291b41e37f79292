using System;
using System.Collections.Generic;
using DaldeLix.Helper;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Interfaces;
using System.Linq;

namespace Torritix.TrustedDevice.Agent.Plugin.DataAggregator
{
    /// <summary>
    /// This is the default implementation the IDataConsumer interface
    /// </summary>
    /// <remark>This is a default object instantiated by the DataAggregator Agent.  </remark>


    internal class DataConsumer : IDataConsumer, IDisposable
    {
        private readonly IAgent _agent;
        private readonly ILogHelper _logHelper;

        private readonly IList<Guid> _dataTypeIds;
        private readonly IDataAggregatorPlugin _dataAggregatorPlugin;
        private readonly List<IConsumedDataSource> _sources;

        public bool HasEventHandlerDelegate
        {
            // True while at least one handler is attached to DataAvailable.
            get { return (DataAvailable != null); }
        }

        public DataConsumer(Guid dataConsumerId, IDataAggregatorPlugin dataAggregatorPlugin, IAgent agent, ILogHelper logHelper)
        {
            ValidationUtils.ThrowIfArgumentNull(dataAggregatorPlugin, "dataAggregatorPlugin");
            ValidationUtils.ThrowIfArgumentNull(agent, "agent");
            ValidationUtils.ThrowIfArgumentNull(logHelper, "logHelper");

            DataConsumerId = dataConsumerId;
            _dataAggregatorPlugin = dataAggregatorPlugin;
            _agent = agent;
            _logHelper = logHelper;
            _sources = new List<IConsumedDataSource>();
            _dataTypeIds = new List<Guid>();
        }

        public DataConsumer(Guid dataConsumerId, IDataAggregatorPlugin dataAggregatorPlugin, IAgent agent, ILogHelper logHelper, IConsumedDataSource consumedDataSource)
            :this(dataConsumerId, dataAggregatorPlugin, agent, logHelper)
        {
            _sources.Add(consumedDataSource);
        }
       
        public void OnDataAvailable(object sender, SourceDataAvailableEventArgs eventArgs)
        {
            // it is possible this method is called after Dispose
            if (DataAvailable == null)
            {
                _logHelper.LogWarning($"No listener has been registered [Consumer={DataConsumerId}]");
            }

            // The sender becomes this consumer, while the event arguments pass through unchanged.
            // With no listeners nothing is raised.
            DataAvailable?.Invoke(this, eventArgs);
        }

        #region IDataConsumer

        #region Properties

        public Guid DataConsumerId { get; }

        public IDataAggregator DataAggregator
        {
            get { return _dataAggregatorPlugin; }
        }

        public IEnumerable<IConsumedDataSource> Sources
        {
            get
            {
                lock (_sources)
                {
                    return _sources.ToList();
                }
            }
        }

        #endregion

        #region Events

        public event EventHandler<SourceDataAvailableEventArgs> DataAvailable;

        #endregion

        #region Methods

        public void AddDataSource(Guid providerId, Guid sourceId, DataSourceType dataSourceType)
        {
            // Built outside the lock. If the provider/source pair is already present, this object
            // is disposed rather than kept.
            var dataSource = new ConsumedDataSource(DataConsumerId, providerId, sourceId, dataSourceType, _agent, _logHelper);

            lock (_sources)
            {
                // A provider/source pair is the identity of an entry. At most one entry per pair
                // ever gets listed.
                var existing = _sources.Find(f => f.DataProviderId.Equals(providerId) && f.DataSourceId.Equals(sourceId));
                if (existing != null)
                {
                    _logHelper.LogWarning($"Consumed data source already added [Consumer={DataConsumerId}, Provider={providerId}, Source={sourceId}]");
                    dataSource.Dispose();
                    return;
                }

                // The handler is attached before the entry is listed, so every source in _sources
                // is one that RemoveDataSource and Dispose detach.
                dataSource.DataAvailable += OnDataAvailable;

                // Binds whatever the aggregator holds now. Later additions or removals of that
                // source are re-bound through OnDataSourceChanged.
                var source = DataAggregator.GetDataSource(providerId, sourceId);
                dataSource.SetDataSource(source);

                _sources.Add(dataSource);

                _logHelper.LogTrace($"Added data source to consumer [Consumer={DataConsumerId}, Provider={providerId}, Source={sourceId}]");
            }
        }

        public void RemoveDataSource(Guid providerId, Guid sourceId)
        {
            lock (_sources)
            {
                var existing = _sources.Find(x => x.DataProviderId.Equals(providerId) && x.DataSourceId.Equals(sourceId));
                if (existing == null)
                {
                    _logHelper.LogWarning($"Consumed data source already removed [Consumer={DataConsumerId}, Provider={providerId}, Source={sourceId}]");
                    return;
                }

                // Detached before removal so no further data from this source is relayed.
                existing.DataAvailable -= OnDataAvailable;

                _sources.Remove(existing);
                existing.Dispose();
                _logHelper.LogTrace($"Removed data source from consumer [Consumer={DataConsumerId}, Provider={providerId}, Source={sourceId}]");
            }
        }

        /// <summary>
        /// Called by the DataAggregator Plugin when a source is added or removed from a provider
        /// </summary>
        public bool OnDataSourceChanged(DataSourceChangedEventArgs eventArgs)
        {
            if (eventArgs == null)
            {
                throw new ArgumentNullException(nameof(eventArgs));
            }

            // eventArgs.DataSource is dereferenced here and below, so it must not be null.
            _logHelper.LogTrace($"Handling data source change notification [Provider={eventArgs.DataProviderId}, Source={eventArgs.DataSource.DataSourceId}]");

            var updated = false;
            lock (_sources)
            {
                foreach (var source in _sources)
                {
                    if (source.DataProviderId.Equals(eventArgs.DataProviderId))
                    {
                        if (source.DataSourceId.Equals(eventArgs.DataSource.DataSourceId))
                        {
                            // On removal the entry is kept and only its source is cleared. The
                            // subscription survives, and the source is re-bound if a source with
                            // the same provider and id is added again.
                            source.SetDataSource(eventArgs.Added ? eventArgs.DataSource : null);
                            updated = true;
                        }
                    }
                }
            }

            // Runs only after the loop above has finished, because AddDataSource and
            // RemoveDataSource change _sources, and changing it mid-foreach would throw. The
            // return value counts only entries that were re-bound, not ones added or removed for
            // watched types.
            lock (_dataTypeIds)
            {
                HandleDataSourceChangeForWatchedTypes(eventArgs);
            }

            return updated;
        }

        /// <summary>
        /// Returns the single entry for the provider/source pair, or null when none is listed.
        /// </summary>
        public IConsumedDataSource Find(SourceDataAvailableEventArgs eventArgs)
        {
            if (eventArgs == null)
            {
                throw new ArgumentNullException(nameof(eventArgs));
            }

            lock (_sources)
            {
                foreach (var source in _sources)
                {
                    if (source.DataProviderId.Equals(eventArgs.DataProviderId))
                    {
                        if (source.DataSourceId.Equals(eventArgs.DataSourceId))
                        {
                            return source;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on source id only, so with equal ids under several providers the first entry
        /// wins.
        /// </summary>
        public IConsumedDataSource FindByDataSource(Guid sourceId)
        {
            lock (_sources)
            {
                foreach (var source in _sources)
                {
                    if (source.DataSourceId.Equals(sourceId))
                    {
                        return source;
                    }
                }
            }

            return null;
        }

        public void AddDataSourcesByType(Guid typeId)
        {
            _logHelper.LogTrace($"Adding data sources by type to consumer [Consumer={DataConsumerId}, Type={typeId}]");

            // Plug-ins start side by side: change notifications read the watched types on other
            // threads, so they are used under their lock, and a source added meanwhile is either
            // found here or added by its notification.
            lock (_dataTypeIds)
            {
                var sources = _dataAggregatorPlugin.GetDataSourcesByType(typeId);
                foreach (var source in sources)
                {
                    AddDataSource(source.DataProviderId, source.DataSourceId, source.DataSourceType);
                }

                // Sources that already exist are added first. Recording the type only affects later
                // change notifications, and a repeated type is stored once.
                if (!_dataTypeIds.Contains(typeId))
                {
                    _dataTypeIds.Add(typeId);
                }
            }
        }
        #endregion
        #endregion

        #region Event Handlers

        private void HandleDataSourceChangeForWatchedTypes(DataSourceChangedEventArgs eventArgs)
        {
            // A consumer is effectively a registration for an event listener, a data provider, and a data source.  
            // DataProvider/DataSource Pairs are consumer agnostic and can be added to multiple consumers

            // Special Case Handling for a Data Source being added to a Data Provider
            // 
            // A consumer can register to receive a set of data provider/data source follow a pattern 
            // instead of a fixed data provider and data source.  The concept is similar to a plug n' play 
            // subscription.  The consumer registers to listen to data sources that DataType Foo and Bar.  If
            // a new data source is added, and is of DataType Foo or Bar, the consumer should subscribe to the change

            if (_dataTypeIds.Any())
            {
                foreach (var watchedDataTypeId in this._dataTypeIds)
                {
                    // Matching any one watched type is enough. The break adds or removes the
                    // source once, even when it carries several watched types.
                    if (eventArgs.DataSource.DataTypes.Any(dataType => watchedDataTypeId == dataType.DataTypeId))
                    {
                        if (eventArgs.Added)
                        {
                            // If the pair is already present, AddDataSource keeps the existing
                            // entry and only logs a warning.
                            AddDataSource(eventArgs.DataProviderId, eventArgs.DataSource.DataSourceId, eventArgs.DataSource.DataSourceType);
                        }
                        else
                        {
                            // Removes the pair even if it was added explicitly rather than by
                            // type.
                            RemoveDataSource(eventArgs.DataProviderId, eventArgs.DataSource.DataSourceId);
                        }
                        break;
                    }
                }
            }
        }


        #endregion

        #region IDisposable Support
        private bool _disposedValue = false; // To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _logHelper.LogTrace($"Disposing of consumer [Consumer={DataConsumerId}]");

                    lock (_sources)
                    {
                        // Managed components of the consumer are no longer being consumed
                        foreach (var source in _sources)
                        {
                            // Detached before disposal so nothing is relayed while the source is
                            // torn down.
                            source.DataAvailable -= OnDataAvailable;
                            source.Dispose();
                        }

                        // After disposal Sources is empty, and later Add/Remove calls start from
                        // an empty list.
                        _sources.Clear();
                    }
                }

                // Set even when not disposing, so a second call does nothing.
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
