/*
 * Holds the latest security score assessment event and hands it out through the data aggregator
 * under three data types. UpdateReport stores a report and NotifyDataAvailable announces it.
 * GetData uses the filter's location to return each report once per filter.
 */
using System;
using System.Threading;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataAggregator;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataPublisher.Data
{
    /// <summary>
    /// Publishes the latest security score assessment to the data aggregator (telemetry, SIEM), each
    /// assessment once per consumer.
    /// </summary>
    public class SecurityScoreAssessmentDataSource : DataSource
    {
        public static readonly Guid SourceId = new Guid("F082AB6B-2D48-400E-9EC6-B772CD75DDB7");
        /// <summary>
        /// Guards _report, which UpdateReport writes while consumers may be reading it.
        /// </summary>
        private readonly object _sync = new object();
        private ISecurityScoreAssessmentEvent _report;

        public SecurityScoreAssessmentDataSource(ILogHelper logHelper)
            : base("Security Score Assessment", SourceId, DataSourceType.Telemetry, logHelper)
        {
            AddDataType(new VelaDataType());
            AddDataType(new SecurityScoreDataType());
            AddDataType(new SiemDataType());
        }

        public void UpdateReport(ISecurityScoreAssessmentEvent report)
        {
            lock (_sync)
            {
                _report = report;
            }
        }

        public void NotifyDataAvailable()
        {
            NotifyDataAvailable("Security score assessment");
        }

        public override object GetData(IDataFilter filter, CancellationToken? cancellationToken = null, bool applyDataFilter = true)
        {
            ISecurityScoreAssessmentEvent report;
            lock (_sync)
            {
                report = _report;
            }

            if (report == null)
            {
                // Null until the first UpdateReport.
                return null;
            }

            if (applyDataFilter && filter != null)
            {
                // The invariant-culture timestamp marks what this filter has already seen.
                // Example: a filter at 1000 gets null for the report stamped 1000; when one
                // stamped 1060 arrives, it gets that report once and moves to 1060.
                var stamp = report.EventPayload.EpochTimestamp.ToString(System.Globalization.CultureInfo.InvariantCulture);
                if (filter.Location == stamp)
                {
                    return null;
                }

                filter.Location = stamp;
            }

            // With applyDataFilter false or no filter, the report comes back on every call.
            return report;
        }
    }
}
