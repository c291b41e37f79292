using Torritix.TrustedDevice.Sel.Interfaces;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Interfaces
{
    /// <summary>
    /// Interface for IoAEventRetrieverInstances.  IoA detection engine will create an instance of an event retriever
    /// and call RetrieveEvents to enable the implementing class to select its own events of interest from secure event log
    /// </summary>
    public interface IEventRetriever
    {
        /// <summary>
        /// Method to mine secure event log for events of interest
        /// </summary>
        /// <param name="events">Events from the secure event log that are available for the event retriever to select from</param>
        /// <returns>Returns <see cref="IThreatEvent"/> instances for the events of interest</returns>
        IEnumerable<IThreatEvent> RetrieveEvents(List<IEventData> events);
    }
}
