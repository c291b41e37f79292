using System.Collections.Generic;
using Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface for an IOA policy object
    /// </summary>
    public interface IIoAPolicy : IPolicyObject
    {
        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> of <see cref="ThreatChainPolicy"/> for policy manager
        /// to serialize and send to engine.
        /// </summary>
        List<ThreatChainPolicy> ThreatChainPolicies { get; }

        /// <summary>
        /// Gets the current number of days to leave events in the Secure Event Log
        /// </summary>
        uint IoAEventLogRetentionPeriodInDays { get; }

        /// <summary>
        /// Gets the number of minutes to delay the IoA agent initialization loop to allow all IoA inputs to initialize first
        /// </summary>
        int DelayedStartupInMinutes { get; }

        /// <summary>
        /// Gets the number of days to delay re-publishing events for unchanged attacks.  These events are typically published to enable continued health status 
        /// checks.
        /// </summary>
        uint IoARepublishPeriodInDays { get; }

        /// <summary>
        /// Method to log values read from BIOS/policy file
        /// </summary>
        /// <param name="logHelper">A <see cref="ILogHelper"/> to use for logging</param>
        void LogPolicyValues(ILogHelper logHelper);
    }
}
