using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface for <see cref="IThreatStateChange"/> processor.  Use this interface to implement a first in first out
    /// that filters attacks simulataneously.
    /// </summary>
    public interface IThreatStateChangeFilterer
    {
        /// <summary>
        /// Method to filter attacks discovered simultaneously and select the anchor attack to be published and update chain identifier references
        /// </summary>
        /// <param name="attacksToFilter"><see cref="IEnumerable{T}"/> of <see cref="IThreatStateChange"/></param>
        /// <param name="republish"><paramref name="republish"/>Republish previously published attacks for health status</param>
        /// <returns>The filtered attacks</returns>
        IEnumerable<IThreatStateChange> FilterAttacks(List<IThreatStateChange> attacksToFilter, bool republish);

    }
}
