using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Interface for Event Queue
    /// </summary>
    public interface IEventQueue : IDisposable
    {
        /// <summary>
        /// Close event queue
        /// </summary>
        void Close();

        /// <summary>
        /// Gets the event queue GUID
        /// </summary>
        Guid EventQueueGuid { get; }

        /// <summary>
        /// Indicates if queue is System or User defined queue.
        /// </summary>
        EventQueueType Type { get; }

        /// <summary>
        /// Post a event to a queue
        /// </summary>
        void Post(string source, EventSeverity severity, UInt16 eventFormat, byte[] rawEventData);
        /// <summary>
        /// Post a event to a queue
        /// </summary>
        /// <exception cref="InvalidEventSourceException"></exception>
        /// <exception cref="InvalidEventRecordLengthException"></exception>
        /// <exception cref="EventQueueMaximumSizeReachedException"></exception>
        /// <exception cref="InvalidEventQueueException"></exception>
        void Post(IEventData eventData);

        /// <summary>
        /// Post multiple events into a event queue
        /// </summary>
        /// <exception cref="TransactionFailureException"></exception>
        void Post(IEnumerable<IEventData> multipleEvents);

        /// <summary>
        /// Do event queue integrity checks for security enabled queues
        /// </summary>
        void ProviderValidate();
    }
}
