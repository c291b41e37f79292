/*
 * Read-only policy values: a startup delay and a refresh interval, both in minutes, a list of
 * per-repository policies, and a method that writes these values out through a log helper.
 */
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;
using Torritix.TrustedDevice.Common;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces
{
    public interface ISiemIntegrationPolicy
    {
        int DelayedStartupInMinutes { get; }
        int RefreshIntervalInMinutes{ get; }
        List<SiemIntegrationRepositoryPolicy> Repositories { get; }
        void LogPolicyValues(ILogHelper logHelper);
    }
}
