/*
 * Declares the contracts between provider plug-ins that publish data sources, the data aggregator
 * that lists them, and consumers that subscribe to them. A consumer comes from
 * IDataAggregator.CreateConsumer and adds sources by provider and source id or by type id. Each
 * added source is an IConsumedDataSource that takes a provider's IDataSource through SetDataSource
 * and is read through Query. New data travels as SourceDataAvailableEventArgs on the DataAvailable
 * events, and added or removed sources as DataSourceChangedEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DaldeLix.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.DataAggregator
{
    /// <summary>
    /// Kind of data a data source delivers.
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// Unknown is the first member and so the default value of a DataSourceType field.
        /// </summary>
        Unknown,
        QueryData,
        Event,
        Queue,
        Telemetry,
        TelemetryPersistent,
        VerificationData,
        PolicyEnforcer,
        PrebootUefi,
        DataGenerator,
        EmbedJsonIntoXml
    }

    /// <summary>
    /// A data source of a provider plug-in: consumers query it through the data aggregator.
    /// </summary>
    public interface IDataSource
    {
        string DataSourceName { get; }

        /// <summary>
        /// Source ids are looked up together with a provider id, as in
        /// IDataAggregator.GetDataSource and the event arguments below.
        /// </summary>
        Guid DataSourceId { get; }

        DataSourceType DataSourceType { get; }

        IEnumerable<DataType> DataTypes { get; }

        event EventHandler<SourceDataAvailableEventArgs> DataAvailable;

        /// <summary>
        /// The result is typed object, so callers cast it to what the source delivers; a null
        /// cancellationToken means none was given, and applyDataFilter defaults to true.
        /// </summary>
        object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true);
    }

    /// <summary>
    /// Where consumers find the data sources of all providers.
    /// </summary>
    public interface IDataAggregator
    {
        IDataConsumer CreateConsumer(Guid dataConsumerId);

        IEnumerable<Guid> QuerySources(Guid providerId);

        IDataSource GetDataSource(Guid providerId, Guid sourceId);

        IEnumerable<DataType> GetDataTypes();

        IEnumerable<DataSourceInfo> GetDataSources();

        IEnumerable<DataSourceInfo> GetDataSourcesByType(Guid typeId);
    }

    /// <summary>
    /// The data aggregator plug-in: collector and aggregator in one.
    /// </summary>
    public interface IDataAggregatorPlugin : IDataAggregator, IDataCollector, IFrameworkPlugin
    {
        /// <summary>
        /// Has the (sender, args) shape of an EventHandler&lt;DataSourceChangedEventArgs&gt;, so it
        /// can be attached to such an event directly.
        /// </summary>
        void OnDataSourceChanged(object sender, DataSourceChangedEventArgs eventArgs);
    }

    /// <summary>
    /// A consumer's subscription to data sources.
    /// </summary>
    public interface IDataConsumer : IDisposable
    {
        Guid DataConsumerId { get; }

        IDataAggregator DataAggregator { get; }

        IEnumerable<IConsumedDataSource> Sources { get; }

        bool HasEventHandlerDelegate { get; }

        event EventHandler<SourceDataAvailableEventArgs> DataAvailable;

        /// <summary>
        /// Adding by ids needs the provider and source ids plus the source's type; removal needs
        /// only the two ids.
        /// </summary>
        void AddDataSource(Guid providerId, Guid sourceId, DataSourceType dataSourceType);

        void RemoveDataSource(Guid providerId, Guid sourceId);

        void AddDataSourcesByType(Guid typeId);

        bool OnDataSourceChanged(DataSourceChangedEventArgs eventArgs);

        IConsumedDataSource Find(SourceDataAvailableEventArgs eventArgs);

        IConsumedDataSource FindByDataSource(Guid sourceId);
    }

    /// <summary>
    /// A data source as a consumer sees it.
    /// </summary>
    public interface IConsumedDataSource : IDisposable
    {
        string DataSourceName { get; }

        Guid DataProviderId { get; }

        Guid DataSourceId { get; }

        DataSourceType DataSourceType { get; }

        IEnumerable<DataType> DataTypes { get; }

        bool HasDataSource { get; }

        bool HasEventHandlerDelegate { get; }

        event EventHandler<SourceDataAvailableEventArgs> DataAvailable;

        /// <summary>
        /// Takes no filter argument, unlike IDataSource.GetData, and its two parameters come in the
        /// reverse order, so pass them by name when moving between the two.
        /// </summary>
        object Query(bool applyDataFilter = true, CancellationToken? cancellationToken = null);

        void SetDataSource(IDataSource dataSource);
    }

    /// <summary>
    /// A provider added or removed a data source.
    /// </summary>
    public class DataSourceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Added is true when the source was added and false when it was removed.
        /// </summary>
        public DataSourceChangedEventArgs(Guid dataProviderId, IDataSource dataSource, bool added)
        {
            DataProviderId = dataProviderId;
            DataSource = dataSource;
            Added = added;
        }

        public Guid DataProviderId { get; }

        public IDataSource DataSource { get; }

        public bool Added { get; }
    }

    /// <summary>
    /// A data source has new data.
    /// </summary>
    public class SourceDataAvailableEventArgs : EventArgs
    {
        public SourceDataAvailableEventArgs(Guid dataProviderId, Guid dataSourceId, DataSourceType dataSourceType, string description = null)
        {
            DataProviderId = dataProviderId;
            DataSourceId = dataSourceId;
            DataSourceType = dataSourceType;
            Description = description;
        }

        /// <summary>
        /// Only DataProviderId has a setter; the other values are fixed once constructed.
        /// </summary>
        public Guid DataProviderId { get; set; }

        public Guid DataSourceId { get; }

        public DataSourceType DataSourceType { get; }

        public string Description { get; }
    }

    /// <summary>
    /// A provider's data source as listed by the aggregator.
    /// </summary>
    public class DataSourceInfo
    {
        /// <summary>
        /// Keeps dataTypes as given, so a lazy sequence is enumerated again each time DataTypes is
        /// read.
        /// </summary>
        public DataSourceInfo(Guid dataProviderId, Guid dataSourceId, DataSourceType dataSourceType, IEnumerable<DataType> dataTypes)
        {
            DataProviderId = dataProviderId;
            DataSourceId = dataSourceId;
            DataSourceType = dataSourceType;
            DataTypes = dataTypes;
        }

        public Guid DataProviderId { get; }

        public Guid DataSourceId { get; }

        public DataSourceType DataSourceType { get; }

        public IEnumerable<DataType> DataTypes { get; }
    }
}
