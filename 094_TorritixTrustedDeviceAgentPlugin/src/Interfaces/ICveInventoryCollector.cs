using Torritix.TrustedDevice.Common.Interfaces;
using System.Threading;

namespace Torritix.TrustedDevice.Agent.Plugin.CveVerification.Interfaces
{
    /// <summary>
    /// Interface for collecting CVE inventory data.
    /// </summary>
    public interface ICveInventoryCollector
    {
        /// <summary>
        /// Runs the inventory collection tool and gathers system inventory data.
        /// </summary>
        void RunInventoryCollection(string[] inventoryCollectionPaths, string inventoryDataFile, string inventoryLogFile, ISystemInformation _systemInformation, CancellationToken cancellationToken = default);
        /// <summary>
        /// Runs the update CLI with the given severity and type lists and logs the result. Errors
        /// are logged, not thrown, and the process is killed on cancellation.
        /// </summary>
        void RunInventoryRemediation(string[] dcuCliPaths, string severities, string types, CancellationToken cancellationToken = default);
    }
}
