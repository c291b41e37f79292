using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.MEVerification.Interfaces
{
    /// <summary>
    /// Policy of the ME verification: its network retry settings drive the primary action's retries.
    /// </summary>
    public interface IMEVerificationPolicy : INetworkRetryPolicy, IPolicyObject
    {
        int DelayedStartupInMinutes { get; set; }

        int RefreshIntervalInHours { get; set; }
    }
}
