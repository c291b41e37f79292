using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using System.Collections.Generic;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces
{
    /// <summary>
    /// An interface stub for the SIEM Integration serializable payload.
    /// </summary>
    public interface ISiemIntegrationDataPayload
    {
        /// <summary>
        /// Both members are read-only here; implementations decide whether they are set.
        /// </summary>
        SiemIntegrationEndpoint Endpoint { get; }
        List<SiemIntegrationRecord> Records { get; }
    }
}
