using System.Collections.Generic;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Policy
{
    /// <summary>
    /// Policy group "SecurityScoreDataCollectorPolicy": whether and when the posture data is collected, and the
    /// encryption products looked for.
    /// </summary>
    public sealed class SecurityScoreDataCollectorPolicy : ISecurityScoreDataCollectorPolicy, IPolicyObject
    {
        public bool DataCollectionEnabled { get; set; } = true;

        /// <summary>
        /// Data older than this is collected again when it is asked for.
        /// </summary>
        public int StaleDataInMinutes { get; set; } = 60;

        /// <summary>
        /// How long to wait for the Security Center service when it has not started yet.
        /// </summary>
        public int SecurityCenterNotStartedDelayInSeconds { get; set; } = 30;

        /// <summary>
        /// The delay after the start before the first collection.
        /// </summary>
        public int CollectionDelayInSeconds { get; set; } = 60;

        public List<ProductDetectionDefinition> EncryptionProducts { get; set; } = new List<ProductDetectionDefinition>();

        public void LogPolicyValues(ILogHelper logHelper)
        {
            logHelper?.LogInfo($"{nameof(SecurityScoreDataCollectorPolicy)}: {JsonConvert.SerializeObject(this)}");
        }
    }
}
