using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Interface for Provider Event Queue
    /// </summary>
    public interface IProvider
    {
        /// <summary>
        /// For Provider: Inits event log system and subscription with values provided
        /// For Consumer private events: Open only if subscription exists
        /// </summary>
        /// <param name="create">true - if creating a new event queue; false - open existing queue</param>
        /// <param name="queueId">Event Queue unique ID</param>
        /// <param name="Name">Queue name</param>
        /// <param name="signingParameters">Event Queue security parameters</param>
        /// <param name="metadata">Event Queue meta data</param>
        /// <exception cref="InvalidEventQueueException"></exception>
        IEventQueue OpenQueue(
            bool create,
            Guid queueId,
            string Name,
            EventQueueSigningParameters signingParameters,
            EventQueueMetadata metadata);
    }
}
