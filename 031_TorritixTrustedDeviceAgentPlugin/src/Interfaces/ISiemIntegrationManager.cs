/*
 * Contract for pushing single SIEM integration records out, and for fetching the list of records
 * collected for a digest.
 */
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces
{
    public interface ISiemIntegrationManager
    {
        void PublishEvent(SiemIntegrationRecord record);

        List<SiemIntegrationRecord> GetDigestRecords();
    }
}
