/*
 * Wraps one provider/source pair on behalf of one consumer and holds at most one attached
 * IDataSource. SetDataSource attaches, replaces or detaches that source and moves the
 * DataAvailable subscription along with it, so only the current source forwards events into
 * OnDataAvailable. Query builds a DataFilter keyed by the consumer, provider and source ids, loads
 * it, hands it to the source's GetData and saves it afterwards. Incoming events are stamped with
 * this wrapper's provider id and re-raised through its own DataAvailable event. Dispose
 * unsubscribes from the source and drops it.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using DaldeLix.Interfaces;
using DaldeLix.Helper;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Common.DataAggregator;

namespace Torritix.TrustedDevice.Agent.Plugin.DataAggregator
{
    internal class ConsumedDataSource : IConsumedDataSource, IDisposable
    {
        #region Fields

        private IAgent _agent;
        /// <summary>
        /// Passed into every DataFilter that Query builds and used for all log output.
        /// </summary>
        private ILogHelper _logHelper;
        private IDataSource _dataSource;

        /// <summary>
        /// Set once in the constructor; it keys the DataFilter and identifies the consumer in log
        /// messages.
        /// </summary>
        private Guid _consumerId;

        /// <summary>
        /// Guards Dispose so the unsubscribe and release run at most once.
        /// </summary>
        private bool _disposedValue = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Only agent and logHelper are null-checked, and the ids and type are stored as given. No
        /// source is attached until SetDataSource is called, so until then Query returns null and
        /// DataSourceName and DataTypes are null.
        /// </summary>
        public ConsumedDataSource(Guid consumerId, Guid providerId, Guid sourceId, DataSourceType dataSourceType,
                                  IAgent agent, ILogHelper logHelper)
        {
            ValidationUtils.ThrowIfArgumentNull(agent, "agent");
            ValidationUtils.ThrowIfArgumentNull(logHelper, "logHelper");

            DataProviderId = providerId;
            DataSourceId = sourceId;
            DataSourceType = dataSourceType;
            _consumerId = consumerId;
            _agent = agent;
            _logHelper = logHelper;
        }

        #endregion

        #region Properties

        public string DataSourceName
        {
            get { return _dataSource?.DataSourceName; }
        }

        public Guid DataProviderId
        {
            get;
        }

        public Guid DataSourceId
        {
            get;
        }

        public DataSourceType DataSourceType
        {
            get;
        }

        public IEnumerable<DataType> DataTypes
        {
            get { return _dataSource?.DataTypes; }
        }

        public bool HasDataSource
        {
            get { return _dataSource != null; }
        }

        #endregion

        #region IConsumedDataSource Methods

        public object Query(bool applyDataFilter = true, CancellationToken? cancellationToken = null)
        {
            // A missing source is logged and answered with null rather than an exception, so
            // callers must handle a null result.
            if (_dataSource == null)
            {
                _logHelper.LogWarning($"No data source available [Consumer={_consumerId}, Provider={DataProviderId}, Source={DataSourceId}]");
                return null;
            }

            // A new filter is made on every call. Load runs before GetData and Save after it, so
            // the filter state is read and written back around each query; if GetData throws, Save
            // is skipped.
            DataFilter dataFilter = new DataFilter(_agent, _logHelper, _consumerId, DataProviderId, DataSourceId);
            dataFilter.Load();

            object data = _dataSource.GetData(dataFilter, cancellationToken, applyDataFilter);

            dataFilter.Save();

            return data;
        }

        public bool HasEventHandlerDelegate
        {
            // True once at least one handler is attached to this wrapper's DataAvailable event.
            get { return DataAvailable != null; }
        }

        public event EventHandler<SourceDataAvailableEventArgs> DataAvailable;

        #endregion

        #region IDisposable

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                // A call with disposing false only sets the flag and does not touch the source.
                if (disposing)
                {
                    if (_dataSource != null)
                    {
                        _logHelper.LogTrace($"Disposing of consumed data source [Provider={DataProviderId}, Source={DataSourceId}]");
                        // The handler is removed before the reference is dropped, so the source
                        // stops calling into this wrapper.
                        _dataSource.DataAvailable -= OnDataAvailable;
                        _dataSource = null;
                    }
                }

                _disposedValue = true;
            }
        }

        #endregion

        #region IConsumedDataSource Methods

        public void OnDataAvailable(object sender, SourceDataAvailableEventArgs eventArgs)
        {
            if (eventArgs == null)
            {
                throw new ArgumentNullException("eventArgs");
            }

            // With no listener the event is logged and dropped, not raised.
            if (DataAvailable == null)
            {
                _logHelper.LogWarning($"No listener has been registered for consumed data source [Consumer={_consumerId}, Provider={DataProviderId}, Source={DataSourceId}]");
                return;
            }

            // The provider id on the incoming args is overwritten in place with this wrapper's own
            // DataProviderId before forwarding.
            eventArgs.DataProviderId = DataProviderId;

            DataAvailable(this, eventArgs);
        }

        public void SetDataSource(IDataSource dataSource)
        {
            // Clearing when nothing is attached is a no-op.
            if (dataSource == null && _dataSource == null)
            {
                return;
            }

            if (dataSource == null)
            {
                _logHelper.LogTrace($"Removing consumed data source [Consumer={_consumerId}, Provider={DataProviderId}, Source={DataSourceId}]");
                _dataSource.DataAvailable -= OnDataAvailable;
                _dataSource = null;
                return;
            }
            
            if (_dataSource != null)
            {
                // On replacement the old source is unsubscribed first, and the warning logs the
                // old source's id.
                _logHelper.LogWarning($"Overwriting existing consumed data source [Consumer={_consumerId}, Provider={DataProviderId}, Source={_dataSource.DataSourceId}]");
                _dataSource.DataAvailable -= OnDataAvailable;
            }

            _logHelper.LogTrace($"Adding consumed data source [Consumer={_consumerId}, Provider={DataProviderId}, Source={dataSource.DataSourceId}]");

            _dataSource = dataSource;
            // Subscribing after the assignment keeps exactly one subscription: SetDataSource(a)
            // followed by SetDataSource(b) leaves a with no handler and b with one, and
            // SetDataSource(a) twice removes then re-adds the single handler.
            _dataSource.DataAvailable += OnDataAvailable;
        }

        #endregion
    }
}
