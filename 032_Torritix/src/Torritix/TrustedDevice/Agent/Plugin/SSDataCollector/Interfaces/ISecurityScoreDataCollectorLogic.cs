using System.Threading;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector.Interfaces
{
    /// <summary>
    /// Interface for the data source(s) used in the data collector
    /// </summary>
    public interface ISecurityScoreDataCollectorLogic
    {
        // safety for agents that require core-level initialization
        void InitializeCore();

        /// <summary>
        /// Counterpart to InitializeCore.
        /// </summary>
        void StopCore();

        void SetPolicy(ISecurityScoreDataCollectorPolicy policy);

        /// <summary>
        /// Unlike IFilterableData.CollectData, both arguments here are required, not nullable.
        /// </summary>
        void CollectData(System.TimeSpan timeSpan, CancellationToken cancellationToken);
    }
}
