/*
 * Contract for one SIEM destination, identified by a name and a Guid. It can be initialized, given
 * a new repository policy, sent single records or a digest list, and stopped. SendDigest hands
 * back the data payload it produced.
 */
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces
{
    public interface ISiemIntegrationRepository
    {
        string Name { get; }
        Guid Id { get; }
        /// <summary>
        /// The flag only asks for registration to be redone; what that means is up to the
        /// implementation.
        /// </summary>
        void Initialize(bool reregister);
        void Stop();
        void UpdatePolicy(SiemIntegrationRepositoryPolicy policy);
        void SendEvent(SiemIntegrationRecord record);
        SiemIntegrationDataPayload SendDigest(List<SiemIntegrationRecord> records);
    }
}
