using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Subscriber Event Queue interface
    /// </summary>
    public interface ISubscriberEventQueue
    {
        /// <summary>
        /// Id of the queue
        /// </summary>
        Guid QueueId { get; }
        /// <summary>
        /// Name of the log
        /// </summary>
        string LogName { get; }
        /// <summary>
        /// Size of the log
        /// </summary>
        uint RecordLength { get; }
        /// <summary>
        /// Sources in the log
        /// </summary>
        Dictionary<string, ushort> Sources { get; }
    }
}
