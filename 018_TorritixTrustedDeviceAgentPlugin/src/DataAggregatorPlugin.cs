/*
 * Keeps a registry of data providers and of the consumers created from it. AddProvider
 * deduplicates providers by DataProviderId, records each in a provider list and a parallel id
 * list, and routes its Updated event to OnDataSourceChanged, which passes the change to every
 * consumer. The query methods walk the providers under a lock on _providers to find sources, build
 * source info lists or collect distinct data types. Most methods run inside InvokeFunction, while
 * AddProvider and RemoveProvider have their own try/catch that reports through RaiseException and
 * rethrows only ArgumentNullException. The constructor leaves the plugin Running and
 * InitializePlugin moves it to Idle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.DataAggregator
{
    /// <summary>
    /// The attribute takes PluginId, the same constant that builds _pluginGuid, DataCollectorId and
    /// the id passed to the base constructor.
    /// </summary>
    [Plugin(PluginId, "Data Aggregator Plugin", Version = "1.0")]
    public class DataAggregatorPlugin : TrustedDevicePluginBase, IDataAggregatorPlugin
    {
        #region Fields

        public const string PluginName = "Data Aggregator Plugin";
        public const string PluginVersion = "1.0";
        public const string PluginId = "76E7501D-6E8B-4CFF-AF28-CF3AE0D60A74";
        public const string PluginLogId = "DA";

        IAgent _agent;
        private readonly Guid _pluginGuid = new Guid(PluginId);

        public Guid DataCollectorId { get; } = new Guid(DataAggregatorPlugin.PluginId);

        /// <summary>
        /// Each list is guarded by a lock on itself. AddProvider and RemoveProvider update both and
        /// always take _providers first.
        /// </summary>
        private readonly List<IDataProvider> _providers = new List<IDataProvider>();
        private readonly List<Guid> _providerIds = new List<Guid>();

        /// <summary>
        /// Public and mutable; CreateConsumer adds to it and OnDataSourceChanged iterates it, both
        /// under a lock on the list.
        /// </summary>
        public List<IDataConsumer> Consumers { get; } = new List<IDataConsumer>();

        #endregion

        #region Constructors

        public DataAggregatorPlugin(IAgent agent, ILogHelper log) : 
            base(agent, new Guid(DataAggregatorPlugin.PluginId), log, DataAggregatorPlugin.PluginLogId)
        {
            // The file version is read from the executing assembly's file and reported as
            // PluginVersion, while the constant "1.0" is reported as PluginApiVersion.
            string pluginVersionNumber = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            PluginInfo = new AgentPluginInfo
            {
                PluginName = DataAggregatorPlugin.PluginName,
                PluginGuid = _pluginGuid,
                PluginVersion = pluginVersionNumber,
                PluginApiVersion = DataAggregatorPlugin.PluginVersion,
                PluginDescription = Resources.PluginDescriptionDataAggregatorPlugin,
                PluginState = Resources.ManagerStateActive,
                PoliciesEnforced = true,
                PluginEnabled = false
            };

            _agent = agent;
            // The initializer sets PluginEnabled to false and it is switched on here, so
            // construction ends enabled and Running.
            PluginInfo.PluginEnabled = true;
            SetManagerState(ManagerState.Running);
        }

        public DataAggregatorPlugin(IAgent agent) : this(agent: agent, log: null)
        {
        }

        #endregion

        #region AgentPlugin Methods

        public override void InitializePlugin()
        {
            InvokeFunction(() =>
            {
                LogHelper.LogDebug("Data Aggregator Plugin - InitializePlugin called");
                // Moves the state from the Running set in the constructor to Idle.
                SetManagerState(ManagerState.Idle);
            });
        }

        #endregion

        #region IDataAggregator Methods

        public IEnumerable<IDataProvider> Providers
        {
            get
            {
                lock (_providers)
                {
                    return _providers.AsEnumerable<IDataProvider>();
                }
            }
        }

        [ExceptionHandling]
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException),
                           UnitTestGeneratedException = typeof(ArgumentNullException))]
        public void AddProvider(IDataProvider provider)
        {
            // For a null provider the ArgumentNullException goes to RaiseException and is
            // rethrown. Any other exception only goes to RaiseException and is swallowed, so the
            // caller sees a normal return.
            try
            {
                ExceptionHandlerSetup();

                if (provider == null)
                {
                    throw new ArgumentNullException("provider");
                }

                lock (_providers)
                {
                    // Duplicates are matched by DataProviderId, not by reference. A second object
                    // with an existing id is logged and ignored, and its Updated event is not
                    // subscribed.
                    if (_providers.Find((f) => f.DataProviderId.Equals(provider.DataProviderId)) != null)
                    {
                        LogHelper.LogWarning($"Provider already in the list [Provider={provider.DataProviderId}]");
                        return;
                    }

                    // The subscription is made inside the same lock as the Add, so a provider is
                    // in the list exactly when its Updated event is wired.
                    provider.Updated += OnDataSourceChanged;

                    _providers.Add(provider);

                    LogHelper.LogInfo($"Added provider to the provider list [Provider={provider.DataProviderId}]");
                }

                lock (_providerIds)
                {
                    // The Contains check keeps the id list free of duplicates.
                    if (!_providerIds.Contains(provider.DataProviderId))
                    {
                        _providerIds.Add(provider.DataProviderId);

                        LogHelper.LogTrace($"Added provider to the ID list [Provider={provider.DataProviderId}]");
                    }
                }
            }
            catch (ArgumentNullException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (Exception ex)
            {
                RaiseException(ex);
            }
        }

        [ExceptionHandling]
        [ExceptionHandling(ThrownException = typeof(ArgumentNullException),
                           UnitTestGeneratedException = typeof(ArgumentNullException))]
        public void RemoveProvider(IDataProvider provider)
        {
            try
            {
                ExceptionHandlerSetup();

                if (provider == null)
                {
                    throw new ArgumentNullException("provider");
                }

                lock (_providers)
                {
                    // The presence check matches by DataProviderId, while the unsubscribe and
                    // List.Remove below act on the object passed in.
                    if (_providers.Find((f) => f.DataProviderId.Equals(provider.DataProviderId)) == null)
                    {
                        LogHelper.LogWarning($"Provider already removed from the list [Provider={provider.DataProviderId}]");
                        return;
                    }

                    provider.Updated -= OnDataSourceChanged;

                    _providers.Remove(provider);

                    LogHelper.LogInfo($"Removed provider from the provider list [Provider={provider.DataProviderId}]");
                }

                lock (_providerIds)
                {
                    // List.Remove on an absent id simply returns false.
                    _providerIds.Remove(provider.DataProviderId);

                    LogHelper.LogTrace($"Removed provider from the ID list [Provider={provider.DataProviderId}]");
                }
            }
            catch (ArgumentNullException ex)
            {
                RaiseException(ex);
                throw;
            }
            catch (Exception ex)
            {
                RaiseException(ex);
            }
        }

        public IEnumerable<Guid> ProviderIds
        {
            get
            {
                lock (_providerIds)
                {
                    return _providerIds.AsEnumerable<Guid>();
                }
            }
        }

        public IDataConsumer CreateConsumer(Guid dataConsumerId)
        {
            return InvokeFunction<DataConsumer>(() =>
            {
                // A duplicate consumer id yields null instead of a consumer, so callers must check
                // the result.
                if (Consumers.Find((f) => f.DataConsumerId.Equals(dataConsumerId)) != null)
                {
                    LogHelper.LogWarning($"Consumer already in the list [Consumer={dataConsumerId}]");
                    return null;
                }

                LogHelper.LogTrace($"Creating data consumer [Consumer={dataConsumerId}]");

                // The consumer is given this plugin, the agent and the log helper.
                DataConsumer dataConsumer = new DataConsumer(dataConsumerId, this, _agent, LogHelper);

                lock (Consumers)
                {
                    Consumers.Add(dataConsumer);
                }

                return dataConsumer;
            });
        }

        public IEnumerable<Guid> QuerySources(Guid providerId)
        {
            return InvokeFunction<List<Guid>>(() =>
            {
                // Stays null for an unknown provider, so the caller gets null. A known provider
                // with no sources yields an empty list, logged as 0 data sources.
                List<Guid> dataSourceIds = null;

                LogHelper.LogTrace($"Querying data sources [Provider={providerId}]");

                lock (_providers)
                {
                    IDataProvider provider = _providers.Find((f) => f.DataProviderId.Equals(providerId));
                    if (provider != null)
                    {
                        dataSourceIds = new List<Guid>();
                        dataSourceIds.AddRange(provider.Sources.Select((dataSource) => dataSource.DataSourceId));
                    }
                }

                LogHelper.LogTrace(dataSourceIds != null ?
                                      $"Retrieved {dataSourceIds.Count} data sources [Provider={providerId}]" :
                                      $"No data sources available [Provider={providerId}]");
                return dataSourceIds;
            });
        }

        public void OnDataSourceChanged(object sender, DataSourceChangedEventArgs eventArgs)
        {
            // The sender is ignored and every consumer receives the same eventArgs. The Consumers
            // lock is held for the whole loop, so CreateConsumer's Add waits until all consumers
            // have been updated.
            InvokeFunction(() =>
            {
                lock (Consumers)
                {
                    foreach (IDataConsumer consumer in Consumers)
                    {
                        LogHelper.LogTrace($"Updating data source info [Consumer={consumer.DataConsumerId}]");
                        consumer.OnDataSourceChanged(eventArgs);
                    }
                }
            });
        }

        public IDataSource GetDataSource(Guid providerId, Guid sourceId)
        {
            // Takes the first provider with a matching id and then the first of its sources with a
            // matching id. A miss at either step logs a warning and returns null.
            return InvokeFunction<IDataSource>(() =>
            {
                lock (_providers)
                {
                    IDataProvider provider = _providers.Find((f) => f.DataProviderId.Equals(providerId));
                    if (provider != null)
                    {
                        foreach (IDataSource source in provider.Sources)
                        {
                            if (source.DataSourceId.Equals(sourceId))
                            {
                                LogHelper.LogDebug($"Retrieved data source from provider [Provider={providerId}, Source={sourceId}]");
                                return source;
                            }
                        }
                    }
                }

                LogHelper.LogWarning($"Data source is not available [Provider={providerId}, Source={sourceId}]");
                return null;
            });
        }

        public IEnumerable<DataType> GetDataTypes()
        {
            return InvokeFunction< List<DataType>>(() =>
            {
                List<DataType> dataTypes = new List<DataType>();

                lock (_providers)
                {
                    foreach (IDataProvider provider in _providers)
                    {
                        foreach (IDataSource source in provider.Sources)
                        {
                            foreach (DataType type in source.DataTypes)
                            {
                                // Deduplicates by DataTypeId and keeps the first DataType seen.
                                // For example, two sources that both expose type T add T only
                                // once, with the instance from the earlier source.
                                if (dataTypes.Find((f) => f.DataTypeId.Equals(type.DataTypeId)) == null)
                                {
                                    dataTypes.Add(type);
                                }
                            }
                        }
                    }
                }

                LogHelper.LogTrace($"Retrieved {dataTypes.Count} data types");
                return dataTypes;
            });
        }

        public IEnumerable<DataSourceInfo> GetDataSources()
        {
            return InvokeFunction<List<DataSourceInfo>>(() =>
            {
                List<DataSourceInfo> dataSources = new List<DataSourceInfo>();

                lock (_providers)
                {
                    foreach (IDataProvider provider in _providers)
                    {
                        // Adds one DataSourceInfo per source across all providers, each carrying
                        // that source's full DataTypes.
                        dataSources.AddRange(provider.Sources.Select((source) => new DataSourceInfo(
                                             provider.DataProviderId, 
                                             source.DataSourceId, 
                                             source.DataSourceType, 
                                             source.DataTypes)));
                    }
                }

                LogHelper.LogTrace($"Retrieved {dataSources.Count} data sources");
                return dataSources;
            });
        }

        public IEnumerable<DataSourceInfo> GetDataSourcesByType(Guid typeId)
        {
            return InvokeFunction<List<DataSourceInfo>>(() =>
            {
                List<DataSourceInfo> dataSources = new List<DataSourceInfo>();

                lock (_providers)
                {
                    foreach (IDataProvider provider in _providers)
                    {
                        foreach (IDataSource source in provider.Sources)
                        {
                            // Emits one entry for each matching type, so a source listing typeId
                            // twice appears twice. Each entry carries all of the source's types,
                            // not only the matching one.
                            dataSources.AddRange(source.DataTypes.Where((type) => (type.DataTypeId == typeId)).Select((type) => new
                                                    DataSourceInfo(provider.DataProviderId, source.DataSourceId, source.DataSourceType, source.DataTypes)));
                        }
                    }
                }

                LogHelper.LogTrace($"Retrieved {dataSources.Count} data sources [Type={typeId}]");
                return dataSources;
            });
        }

        #endregion
    }
}
