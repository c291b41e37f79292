using System.Collections.Generic;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Interfaces
{
    // enables data collection
    public interface ISecurityScoreDataCollectorPolicy: IPolicyObject
    {
        // true if collection should be performed, false otherwise
        bool DataCollectionEnabled { get; set; }

        // age (in minutes) after which the collected data is considered stale and collected again
        int StaleDataInMinutes { get; set; }

        /// <summary>
        /// Delay before retrying the Security Center API when its service is not running.
        /// </summary>
        int SecurityCenterNotStartedDelayInSeconds { get; set; }

        void LogPolicyValues(ILogHelper logHelper);

        /// <summary>
        /// Product definitions used when detecting encryption products.
        /// </summary>
        List<ProductDetectionDefinition> EncryptionProducts { get; set; }
    }
}
