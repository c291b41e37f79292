/*
 * Connects the SIEM plug-in to the data aggregator and keeps one repository object for each
 * repository policy. InitializeCore registers the provider and source, subscribes the event
 * consumer and builds the repositories, and StopCore undoes these steps in reverse order. Events
 * flow from OnDataAvailable through the manager to every repository. ReportSiemDigests pulls the
 * summary consumer's current data through the manager, and each repository picks its share. The
 * repository list is replaced as a whole under _sync, and readers always work on a copy, so
 * sending never walks a list that is being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.SelCrypt.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration
{
    /// <summary>
    /// The SIEM integration: the events of the SIEM data sources go to the repositories of the policy as they
    /// arrive, the digests on request, and the integration publishes how many repositories it serves.
    /// </summary>
    public class SiemIntegrationLogic : ISiemIntegrationLogic
    {
        private readonly ILogHelper _logHelper;
        private readonly IDataProvider _dataProvider;
        private readonly IDataCollector _dataCollector;
        private readonly IDataConsumer _dataConsumer;
        private readonly IDataConsumer _dataConsumerSummary;
        private readonly ISiemIntegrationDataSource _dataSource;
        private readonly ISiemIntegrationSender _sender;
        private readonly ISystemInformation _systemInformation;
        private readonly CancellationToken _cancellationToken;
        private readonly ISiemIntegrationManager _manager;
        /// <summary>
        /// Guards _repositories. It is held to swap or copy the list, and while BuildRepositories
        /// updates, creates and stops repositories.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// BuildRepositories replaces this list and never changes it in place; the Repositories
        /// property reads it.
        /// </summary>
        private List<ISiemIntegrationRepository> _repositories = new List<ISiemIntegrationRepository>();
        private ISiemIntegrationPolicy _policy;

        public SiemIntegrationLogic(ILogHelper logHelper, IDataProvider dataProvider, IDataCollector dataCollector, IDataConsumer dataConsumer,
            IDataConsumer dataConsumerSummary, ISiemIntegrationDataSource dataSource, ISiemIntegrationPolicy policy, ISiemIntegrationSender sender,
            ISystemInformation systemInformation, ISecureStorage secureStorage, NetworkMonitor networkMonitor, CancellationToken cancellationToken)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _dataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
            _dataCollector = dataCollector ?? throw new ArgumentNullException(nameof(dataCollector));
            _dataConsumer = dataConsumer ?? throw new ArgumentNullException(nameof(dataConsumer));
            _dataConsumerSummary = dataConsumerSummary ?? throw new ArgumentNullException(nameof(dataConsumerSummary));
            _dataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));
            _policy = policy ?? throw new ArgumentNullException(nameof(policy));
            _sender = sender ?? throw new ArgumentNullException(nameof(sender));
            _systemInformation = systemInformation ?? throw new ArgumentNullException(nameof(systemInformation));
            _cancellationToken = cancellationToken;
            // The manager gets the property rather than the list, so each of its calls sees a
            // fresh copy of the repositories current at that moment.
            _manager = new Logic.SiemIntegrationManager(logHelper, dataConsumerSummary, () => Repositories);
        }

        private List<ISiemIntegrationRepository> Repositories
        {
            get
            {
                lock (_sync)
                {
                    // Returns a copy, so callers can loop over it and call into repositories after
                    // the lock is released, even while a rebuild swaps the list.
                    return _repositories.ToList();
                }
            }
        }

        public void InitializeCore()
        {
            // The provider joins the collector and the source joins the provider before the
            // consumers select sources by the SIEM data type; StopCore removes them in the
            // opposite order.
            _dataCollector.AddProvider(_dataProvider);
            _dataProvider.AddSource(_dataSource);
            _dataConsumer.AddDataSourcesByType(new SiemDataType().DataTypeId);
            _dataConsumerSummary.AddDataSourcesByType(new SiemDataType().DataTypeId);
            // The subscription comes before BuildRepositories, so an event arriving in between
            // goes to the repositories present at that moment, which on a first start is none.
            _dataConsumer.DataAvailable += OnDataAvailable;
            BuildRepositories();
        }

        public void StopCore()
        {
            // Unsubscribing first keeps new events away from repositories that are being stopped.
            _dataConsumer.DataAvailable -= OnDataAvailable;
            foreach (var repository in Repositories)
            {
                // After Stop a repository has no REST provider, so its uploads fail and are logged
                // instead of sent.
                repository.Stop();
            }

            _dataProvider.RemoveSource(_dataSource);
            _dataCollector.RemoveProvider(_dataProvider);
        }

        public void UpdatePolicy(ISiemIntegrationPolicy siemIntegrationPolicy)
        {
            // A null policy throws before the field changes, so the current repositories stay as
            // they are.
            _policy = siemIntegrationPolicy ?? throw new ArgumentNullException(nameof(siemIntegrationPolicy));
            BuildRepositories();
        }

        /// <summary>
        /// One repository per repository policy; a repository of the same name keeps its state and takes the
        /// new policy.
        /// </summary>
        private void BuildRepositories()
        {
            // The endpoint is built once per rebuild and given only to new repositories; a
            // repository carried over keeps the endpoint it was created with.
            var endpoint = new SiemIntegrationEndpoint
            {
                HardwareId = _systemInformation.HardwareId,
                ServiceTag = _systemInformation.ServiceTag,
                Fqdn = HostName()
            };
            lock (_sync)
            {
                var repositories = new List<ISiemIntegrationRepository>();
                foreach (var repositoryPolicy in _policy.Repositories)
                {
                    // Names match by ordinal, case-sensitive equality against the list from before
                    // this rebuild. Example: policies A and C over repositories A and B keep A
                    // with its new policy, create C and leave B out.
                    var existing = _repositories.FirstOrDefault(r => r.Name == repositoryPolicy.Name);
                    if (existing != null)
                    {
                        existing.UpdatePolicy(repositoryPolicy);
                        repositories.Add(existing);
                        continue;
                    }

                    var repository = new Logic.SiemIntegrationRepository(_logHelper, repositoryPolicy, _sender, endpoint);
                    // A new repository builds its REST provider without re-registering;
                    // re-registration happens only on a later policy update whose registration
                    // differs.
                    repository.Initialize(false);
                    repositories.Add(repository);
                }

                // Only previous repositories missing from the new list are stopped; carried-over
                // ones are in both lists and keep running.
                foreach (var removed in _repositories.Except(repositories))
                {
                    removed.Stop();
                }

                _repositories = repositories;
            }
        }

        private static string HostName()
        {
            try
            {
                return Dns.GetHostEntry(string.Empty).HostName;
            }
            catch (Exception)
            {
                // If DNS resolution throws, the machine name is used instead, so building the
                // endpoint does not fail on the name lookup.
                return Environment.MachineName;
            }
        }

        private void OnDataAvailable(object sender, SourceDataAvailableEventArgs e)
        {
            // Once cancellation is requested, arriving data is dropped instead of sent.
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            try
            {
                // Data from a source the consumer does not resolve is ignored.
                var source = _dataConsumer.Find(e);
                if (source == null)
                {
                    return;
                }

                // Passing false marks these as event records rather than digest records; each one
                // goes to every repository, and each repository's events policy decides whether to
                // keep it.
                foreach (var record in Logic.SiemIntegrationRecords.FromData(source.Query(), _logHelper, false))
                {
                    _manager.PublishEvent(record);
                }
            }
            catch (Exception ex)
            {
                // A failure in reading, converting or publishing is logged with the source id and
                // does not leave this handler.
                _logHelper.LogException($"Reporting SIEM events of {e.DataSourceId} failed", ex);
            }
        }

        public List<ISiemIntegrationDataPayload> ReportSiemDigests()
        {
            // The digest records are read once and shared; every repository selects from the same
            // list.
            var records = _manager.GetDigestRecords();
            var payloads = new List<ISiemIntegrationDataPayload>();
            foreach (var repository in Repositories)
            {
                // On cancellation the loop stops, and the method returns the payloads of the
                // repositories already handled.
                if (_cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                // A payload is added for each repository reached, even one with no selected
                // records or a failed upload.
                payloads.Add(repository.SendDigest(records));
            }

            return payloads;
        }

        public void ReportSiemTelemetry()
        {
            // The telemetry carries the size of the current repository list and the current time
            // in Unix seconds; the data is set before the notification so readers reacting to it
            // find it.
            _dataSource.UpdateData(new SiemIntegrationTelemetry
            {
                NumSiemDataConnectionsEnabled = Repositories.Count,
                EpochTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds()
            });
            _dataSource.NotifyDataAvailable();
        }

        public void Dispose()
        {
            // This only unsubscribes; StopCore is what stops repositories and removes the
            // registrations.
            _dataConsumer.DataAvailable -= OnDataAvailable;
        }
    }
}
