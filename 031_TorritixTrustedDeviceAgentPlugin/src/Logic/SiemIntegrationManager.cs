/*
 * Sends event records out to the repositories and builds the list of digest records from the
 * summary consumer's sources. The repository set comes from a delegate called on each publish, so
 * the manager keeps no list of its own. Failures are logged per repository or per source, and the
 * loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Logic
{
    /// <summary>
    /// Hands events to every repository and gathers the digest records: the current data of the summary
    /// consumer's sources, as digest ("summary") records.
    /// </summary>
    public class SiemIntegrationManager : ISiemIntegrationManager
    {
        private readonly ILogHelper _logHelper;
        private readonly IDataConsumer _summaryConsumer;
        /// <summary>
        /// Called on every PublishEvent; the caller's delegate decides which repositories are
        /// current.
        /// </summary>
        private readonly Func<IEnumerable<ISiemIntegrationRepository>> _repositories;

        public SiemIntegrationManager(ILogHelper logHelper, IDataConsumer summaryConsumer, Func<IEnumerable<ISiemIntegrationRepository>> repositories)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _summaryConsumer = summaryConsumer ?? throw new ArgumentNullException(nameof(summaryConsumer));
            _repositories = repositories ?? throw new ArgumentNullException(nameof(repositories));
        }

        public void PublishEvent(SiemIntegrationRecord record)
        {
            foreach (var repository in _repositories())
            {
                try
                {
                    // Each repository has its own try block, so one failing send does not keep the
                    // record from the others.
                    repository.SendEvent(record);
                }
                catch (Exception e)
                {
                    _logHelper.LogException($"Sending an event to repository {repository.Name} failed", e);
                }
            }
        }

        public List<SiemIntegrationRecord> GetDigestRecords()
        {
            var records = new List<SiemIntegrationRecord>();
            // The sources are copied first, so the loop runs over a fixed set.
            foreach (var source in _summaryConsumer.Sources.ToList())
            {
                try
                {
                    // Passing applyDataFilter false reads each source's current data whatever was
                    // delivered before, and true marks the records as digest records. A failing
                    // source adds nothing, so the result can be empty.
                    records.AddRange(SiemIntegrationRecords.FromData(source.Query(applyDataFilter: false), _logHelper, true));
                }
                catch (Exception e)
                {
                    _logHelper.LogException($"Reading {source.DataSourceName} for the digest failed", e);
                }
            }

            return records;
        }
    }
}
