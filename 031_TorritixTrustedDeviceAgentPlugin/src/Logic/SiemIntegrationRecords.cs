using System.Collections.Generic;
using System.Linq;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Enums;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Logic
{
    /// <summary>
    /// Turns the data of the consumed sources into SIEM records (each record class gets the data of its type), and selects the records a
    /// repository's data-source policy asks for.
    /// </summary>
    internal static class SiemIntegrationRecords
    {
        public static List<SiemIntegrationRecord> FromData(object data, ILogHelper logHelper, bool summary)
        {
            var records = new List<SiemIntegrationRecord>();
            foreach (var item in data is System.Collections.IEnumerable list && !(data is string) ? list.Cast<object>() : new[] { data })
            {
                if (item is IBiosVerificationData)
                    records.AddRange(SiemBiosVerificationData.ProcessData(item, logHelper, summary));
                if (item is List<object>)
                    records.AddRange(SiemImageCaptureData.ProcessData(item, logHelper, summary).Concat(SiemBiosEventData.ProcessData(item, logHelper, summary)));
                if (item is IIoAData)
                    records.AddRange(SiemIndicatorOfAttackChainData.ProcessData(item, logHelper, summary));
                if (item is ISecurityScoreAssessmentCalculator)
                    records.AddRange(SiemSecurityScoreData.ProcessData(item, logHelper, summary));
            }

            return records;
        }

        /// <summary>
        /// The records whose source is listed, with one of the listed severities (none listed: every severity).
        /// </summary>
        public static List<SiemIntegrationRecord> Select(IEnumerable<SiemIntegrationRecord> records, List<SiemIntegrationRepositoryDataSourcePolicy> dataSources)
        {
            return records.Where(r => dataSources?.Any(d => (int)d.Source == (r.SourceIndex & ~SiemIntegrationRecord.DigestSourceIndexIdentifier)
                                                             && (d.Severities.Count == 0 || d.Severities.Any(s => (int)s == r.SeverityIndex))) ?? false)
                .ToList();
        }
    }
}
