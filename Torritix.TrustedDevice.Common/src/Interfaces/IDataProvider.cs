/*
 * Contracts only, with no behavior: an IDataProvider exposes data sources through add and remove
 * methods and an Updated event carrying DataSourceChangedEventArgs. An IDataCollector holds
 * providers through add and remove methods. Each carries a Guid id.
 */
using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.Common.DataAggregator;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// A plug-in that provides data sources.
    /// </summary>
    public interface IDataProvider
    {
        Guid DataProviderId { get; }

        IEnumerable<IDataSource> Sources { get; }

        event EventHandler<DataSourceChangedEventArgs> Updated;

        void AddSource(IDataSource source);

        void RemoveSource(IDataSource source);
    }

    /// <summary>
    /// Where providers register.
    /// </summary>
    public interface IDataCollector
    {
        Guid DataCollectorId { get; }

        IEnumerable<IDataProvider> Providers { get; }

        IEnumerable<Guid> ProviderIds { get; }

        void AddProvider(IDataProvider provider);

        void RemoveProvider(IDataProvider provider);
    }

}
