using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface for class to consume output of IoADetectionEngine object and forward attacks to secure event manager
    /// </summary>
    public interface IThreatStateChangeProcessor
    {
        /// <summary>
        /// Method to process threat state changes output by engine and forward the results to secure event manager
        /// </summary>
        /// <param name="threatStateChanges"><see cref="IEnumerable{T}"/> of <see cref="IThreatStateChange"/> representing changes to one or more threat state chains</param>
        void ProcessThreatStateChanges(IEnumerable<IThreatStateChange> threatStateChanges);
    }
}
