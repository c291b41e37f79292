using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Event Queue meta data
    /// </summary>
    public class EventQueueMetadata
    {
        /// <summary>
        /// Hold information about Event queue Type - Public or Consumer
        /// </summary>
        public EventQueueType QueueType { get; set; }

        /// <summary>
        /// Maximum record length for an event queue
        /// </summary>
        public uint RecordLength { get; set; }

        /// <summary>
        /// Number of days to maintain the stored events
        /// </summary>
        public uint RetentionPeriodInDays { get; set; }
    }
}
