namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    using System.Collections.Generic;

    using Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.PolicyManager.Interfaces;

    /// <summary>
    /// Class for storing the ioa policy
    /// </summary>
    public class IoAPolicy : IIoAPolicy, IPolicyObject
    {
        /// <summary>
        /// The IoA policy name.
        /// </summary>
        public const string PolicyName = "IoAPolicy";

        /// <summary>
        /// The default delayed startup in minutes
        /// </summary>
        public const int DefaultDelayedStartup = 3;

        /// <summary>
        /// The default IoA event log retention period in days
        /// </summary>
        public const uint DefaultIoAEventLogRetentionPeriodInDays = 200;

        /// <summary>
        /// The default IoA republish period in days
        /// </summary>
        public const uint DefaultIoARepublishPeriodInDays = 1;

        /// <summary>
        /// Gets the threat chain policies.
        /// </summary>
        /// <remarks>
        /// This is the list of ThreatPolicies that are read and processed from reporting policies
        /// </remarks>
        /// <value>
        /// The threat chain policies.
        /// </value>
        public List<ThreatChainPolicy> ThreatChainPolicies { get; }

        /// <summary>
        /// Gets or sets the delayed startup in minutes.
        /// </summary>
        /// <remarks>
        /// This is the number of minutes to wait before agent becomes active after a reboot
        /// </remarks>
        /// <value>
        /// The delayed startup in minutes.
        /// </value>
        public int DelayedStartupInMinutes { get; set; } = DefaultDelayedStartup;

        /// <summary>
        /// Gets or sets the retention period for IoA event logs
        /// </summary>
        /// <remarks>
        /// This is the number of days IoA event logs are kept
        /// </remarks>
        /// <value>
        /// The retention period in days.
        /// </value>
        public uint IoAEventLogRetentionPeriodInDays { get; set; } = DefaultIoAEventLogRetentionPeriodInDays;
        
        /// <summary>
        /// Gets or sets the IoA republish period in days
        /// </summary>
        /// <remarks>
        /// This is the number of days between republishing
        /// </remarks>
        /// <value>
        /// The republish period in days.
        /// </value>
        public uint IoARepublishPeriodInDays { get; set; } = DefaultIoARepublishPeriodInDays;

        /// <summary>
        /// Initializes a new instance of the <see cref="IoAPolicy"/> class.
        /// </summary>
        public IoAPolicy()
        {
            // Starts empty rather than null so callers can enumerate or add without a null check.
            this.ThreatChainPolicies = new List<ThreatChainPolicy>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IoAPolicy"/> class.
        /// </summary>
        /// <param name="threatChainPolicies">The threat chain policies.</param>
        public IoAPolicy(List<ThreatChainPolicy> threatChainPolicies)
        {
            // Copies the caller's list, so later adds or removes on either list do not affect the
            // other; the ThreatChainPolicy items themselves are shared. A null argument throws
            // ArgumentNullException from the List constructor.
            this.ThreatChainPolicies = new List<ThreatChainPolicy>(threatChainPolicies);
        }
        
        /// <summary>
        /// Logs the main policy members.
        /// </summary>
        /// <remarks>
        /// We don't log the threat chain policies since they are logged independently.
        /// </remarks>
        /// <param name="logHelper">The log helper.</param>
        public void LogPolicyValues(ILogHelper logHelper)
        {
            // Only the delay and retention period are written; IoARepublishPeriodInDays is not
            // included in this line. A null log helper skips logging without throwing.
            logHelper?.LogInfo($"{nameof(this.DelayedStartupInMinutes)}: {this.DelayedStartupInMinutes}, {nameof(this.IoAEventLogRetentionPeriodInDays)}: { this.IoAEventLogRetentionPeriodInDays}");
        }
    }
}
