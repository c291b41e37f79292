using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Interface for Consumer Event Queue
    /// </summary>
    public interface IConsumer
    {
        /// <summary>
        /// Open an existing event queue to obtain
        /// </summary>
        /// <returns>(interface) event queue</returns>
        /// <exception cref="InvalidEventQueueException"></exception>
        ISubscriberEventQueue OpenQueue(Guid eventQueueId);

        /// <summary>
        /// List all available/active event queues
        /// </summary>
        List<Guid> ListQueues();
    }
}
