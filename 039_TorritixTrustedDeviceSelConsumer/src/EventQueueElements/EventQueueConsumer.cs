using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torritix.TrustedDevice.Common.Constants;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Consumer.EventQueueElements
{
    /// <summary>
    /// Consumer that keeps track of the event queues it has opened.
    /// </summary>
    public class EventQueueConsumer : IConsumer
    {
        /// <summary>
        /// maximum size allowed for log files
        /// </summary>
        private const long MaxAllowedFileSize = long.MaxValue;

        /// <summary>
        /// event log folder taken from the secure log configuration
        /// </summary>
        private readonly string EventLogFolder = SecureLogConfig.EventLogFolder;

        /// <summary>
        /// Wrapper class to call QueryInterface on this object to enumerate the vitual list of queues
        /// </summary>
        private readonly IEventQueueController _container;

        /// <summary>
        /// keeps track of the all the consumers
        /// </summary>
        private readonly List<ISubscriberEventQueue> _eventQueueList = new List<ISubscriberEventQueue>();

        /// <summary>
        /// Prepopulates the queue based on directory contents.
        /// </summary>
        /// <param name="owner">Container that created this instance.</param>
        /// <exception cref="ArgumentNullException">Owner is null.</exception>
        public EventQueueConsumer(IEventQueueController owner)
        {
            // Instances always share their owner controller for queue lookup.
            _container = owner ?? throw new ArgumentNullException(nameof(owner));
        }


        /// <summary>
        /// List the queues already held by this consumer.
        /// </summary>
        /// <returns>Guid list of queues.</returns>
        public List<Guid> ListQueues()
        {
            List<Guid> queueGuidList = new List<Guid>();
            // The list is readonly and set when the object is created, so this check always
            // passes.
            if (_eventQueueList != null)
            {
                foreach (ISubscriberEventQueue cur in _eventQueueList)
                {
                    queueGuidList.Add(cur.QueueId);
                }
            }
            return queueGuidList;
        }

        /// <summary>
        /// Create a new subscriber based on the event queue format version
        /// </summary>
        /// <param name="eventQueueId">The guid to use as a reference for the current queue. Typically this is a GUID the driver exposes naturally.</param>
        /// <returns>ISubscriberEventQueue The object to access the queue.</returns>
        public ISubscriberEventQueue OpenQueue(Guid eventQueueId)
        {
            if (eventQueueId == Guid.Empty)
            {
                // An empty GUID is reported as a null argument, in the same way the controller
                // does.
                throw new ArgumentNullException(nameof(eventQueueId));
            }
            ISubscriberEventQueue res = null;
            try
            {
                res = _container.GetQueueSubscription(eventQueueId);
                if (res != null)
                {
                    // Each queue ID is tracked at most once, even when OpenQueue is called
                    // repeatedly.
                    if (!_eventQueueList.Any(item => item.QueueId.Equals(eventQueueId)))
                    {
                         _eventQueueList.Add(res);
                    }
                }
            }
            catch (IOException ex)
            {
                // Only IOException is wrapped. A KeyNotFoundException for an unregistered queue
                // passes through unchanged.
                throw new InvalidDataException($"Failed to open queue for ID {eventQueueId} due to {ex.Message}.", ex);
            }

            // Log files are opened on every call, even when the queue was already tracked.
            if (res is EventQueueSubscriber)
            {
                (res as EventQueueSubscriber).OpenLogFiles(EventLogFolder, MaxAllowedFileSize);
            }
            return res;
        }
    }
}
