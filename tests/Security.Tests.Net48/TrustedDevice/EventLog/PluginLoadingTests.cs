/*
 * Three tests on an agent hosted by PluginHost. The first loads the trusted-device plug-in files
 * and checks that each listed id is a TrustedDevicePluginBase. It then waits for the IoA plug-in
 * to become Active and checks that the data hub lists a given data source. The second races a
 * consumer subscribing to 5000 data types against a provider that keeps adding and withdrawing a
 * source of the last type, and expects the consumer to end with exactly that one source. The third
 * expects unchanged endpoint data to reach a consumer's query only the first time.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Torritix.TrustedDevice.Agent.Plugin.EndpointData;
using Torritix.TrustedDevice.Agent.Plugin.EndpointData.DataModel;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Security.Tests.Net48.TrustedDevice.EventLog
{
    /// <summary>
    /// The agent loads the event log, data hub, posture, SIEM and telemetry plug-ins from their files and starts
    /// them; those whose partners are there come up and publish their data sources.
    /// </summary>
    [Collection(TrustedDevicePlatformCollection.Name)]
    public class PluginLoadingTests
    {
        /// <summary>
        /// The order matters: index 2 is the IoA plug-in that the first test waits on.
        /// </summary>
        private static readonly string[] PluginIds =
        {
            "76E7501D-6E8B-4CFF-AF28-CF3AE0D60A74", // data aggregator (018)
            "4B85556D-23AE-4F93-BA48-9EB59182040A", // endpoint data (020)
            "88A0FEC3-7260-4F4E-B8FD-867B0EFBE09B", // indicators of attack (022)
            "A154F288-3C15-4706-97F0-4473ECAA5C46", // kernel message log (024)
            "B0A297AC-0063-4BA0-97BA-1BBE9BBBE283", // secure event log (030)
            "A920586F-A0E2-40A6-A254-B8E17F65A560", // SIEM integration (031)
            "DCDD33E5-2696-4ABF-A971-4BC38F37307D", // security score data collector (032)
            "D2BD5C2D-3869-4EB7-8723-9E17DFD6A79C", // security score publisher (033)
            "C62CD838-D49C-445C-AAE0-94B64AB5BA53", // telemetry consumer (096)
            "7D3E6C00-44C9-442B-AF59-C24B12F44D22"  // telemetry upload (097)
        };

        [Fact]
        public void TheAgentLoadsAndStartsThePlugins()
        {
            using (var host = new PluginHost(null,
                       "Torritix.TrustedDevice.Agent.Plugin.DataAggregator.dll", "Torritix.TrustedDevice.Agent.Plugin.EndpointData.dll",
                       "Torritix.TrustedDevice.Agent.Plugin.IOA.dll", "Torritix.TrustedDevice.Agent.Plugin.KernelMsgLog.dll",
                       "Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.dll", "Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.dll",
                       "Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.dll", "Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.dll", "Torritix.TrustedDevice.Agent.Plugin.TelemetryConsumer.dll",
                       "Torritix.TrustedDevice.Agent.Plugin.TelemetryUpload.dll", "Torritix.RENLABEX.Platinum.Client.dll"))
            {
                foreach (var id in PluginIds)
                {
                    // IsAssignableFrom also fails on null, so a plug-in that failed to load makes
                    // the test fail here, before any waiting.
                    Assert.IsAssignableFrom<TrustedDevicePluginBase>(host.Agent.FindPluginByGuid(new Guid(id)));
                }

                // The IoA plug-in needs only the secure event log and the data hub: it comes up and publishes its chains.
                var ioa = (TrustedDevicePluginBase)host.Agent.FindPluginByGuid(new Guid(PluginIds[2]));
                // The failure message shows the state actually reached, which tells apart a
                // plug-in that is stuck from one that has stopped.
                Assert.True(PluginHost.WaitFor(() => ioa.GetManagerState() == ManagerState.Active, 120000), $"IoA is {ioa.GetManagerState()}");
                var hub = host.Agent.FindPluginByType<IDataAggregatorPlugin>();
                Assert.Contains(hub.GetDataSources(), s => s.DataSourceId == new Guid("D1EED6E3-2EDA-4E36-98E6-1CBD7C9266D1"));
            }
        }

        [Fact]
        public void AConsumerWatchingTypesWhileAPlugInPublishesASourceGetsIt()
        {
            using (var host = new PluginHost(null, "Torritix.TrustedDevice.Agent.Plugin.DataAggregator.dll"))
            {
                var hub = host.Agent.FindPluginByType<IDataAggregatorPlugin>();
                // The provider is created directly, not loaded, so the test itself can call
                // AddSource and RemoveSource once it is registered with the hub.
                var provider = new SiemIntegrationPlugin(host.Agent);
                hub.AddProvider(provider);
                var consumer = hub.CreateConsumer(Guid.NewGuid());
                // 5000 types make the subscribing take long enough for many add and remove rounds
                // to overlap it. The source carries the last type, which is subscribed last.
                var types = Enumerable.Range(0, 5000).Select(i => new DataType(Guid.NewGuid(), "Type" + i)).ToList();
                var source = new TypedSource(types.Last());

                // Plug-ins start side by side: one adds its watched types while another publishes (and withdraws) a source.
                var start = new Barrier(2);
                var watching = Task.Run(() => { start.SignalAndWait(); types.ForEach(t => consumer.AddDataSourcesByType(t.DataTypeId)); });
                var publishing = Task.Run(() =>
                {
                    start.SignalAndWait();
                    // Sources are added and withdrawn until the subscribing finishes. The final
                    // AddSource leaves the source published, so the only correct end state is the
                    // consumer holding that source exactly once.
                    while (!watching.IsCompleted)
                    {
                        provider.AddSource(source);
                        provider.RemoveSource(source);
                    }

                    provider.AddSource(source);
                });
                // WaitAll rethrows an exception from either task, wrapped in an
                // AggregateException.
                Task.WaitAll(watching, publishing);

                // Single fails both when the source was lost during the race and when it was added
                // twice.
                Assert.Equal(source.DataSourceId, consumer.Sources.Single().DataSourceId);
            }
        }

        [Fact]
        public void UnchangedEndpointDataReachesAConsumerOnce()
        {
            using (var host = new PluginHost(null, "Torritix.TrustedDevice.Agent.Plugin.DataAggregator.dll"))
            {
                var hub = host.Agent.FindPluginByType<IDataAggregatorPlugin>();
                var provider = new EndpointDataPlugin(host.Agent);
                // The source processes one EndpointDataInfo before it is registered, so it already
                // has data for the first query.
                var source = new EndpointDataSource(new Torritix.TrustedDevice.LogHelper(null));
                source.Process(new EndpointDataInfo(new Torritix.TrustedDevice.LogHelper(null)) { LocalTimeStamp = DateTime.Now });
                hub.AddProvider(provider);
                provider.AddSource(source);
                var consumer = hub.CreateConsumer(Guid.NewGuid());
                // The consumer subscribes by provider guid, source id and source type, not by data
                // type as in the race test.
                consumer.AddDataSource(provider.PluginGuid, source.DataSourceId, source.DataSourceType);

                // The first query returns the data. The second returns null because nothing has
                // changed since then.
                Assert.NotNull(consumer.Sources.Single().Query());
                Assert.Null(consumer.Sources.Single().Query());
            }
        }

        /// <summary>
        /// A DataGenerator source named after its single type; GetData always returns null, since
        /// the race test only uses the source's id and type.
        /// </summary>
        private sealed class TypedSource : DataSource
        {
            public TypedSource(DataType type) : base(type.DataTypeName, Guid.NewGuid(), DataSourceType.DataGenerator, null)
            {
                AddDataType(type);
            }

            public override object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true) => null;
        }
    }
}
