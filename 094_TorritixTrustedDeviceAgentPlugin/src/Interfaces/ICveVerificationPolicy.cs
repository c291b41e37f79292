using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification.Interfaces
{
    /// <summary>
    /// Policy of the CVE verification: its network retry settings drive the primary action's retries.
    /// </summary>
    public interface ICveVerificationPolicy : INetworkRetryPolicy, IPolicyObject
    {
        int DelayedStartupInMinutes { get; set; }

        int RefreshIntervalInHours { get; set; }
    }
}
