using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.TrustedDevice.Sel.Interfaces;
namespace Torritix.TrustedDevice.Sel.Consumer.EventQueueElements
{
    /// <summary>
    /// Searches a log for events of certain severity, from a certain source or in a time period.
    /// </summary>
    public class EventQueueSearcher : IConsumerEventQueue, IDisposable
    {
        #region Constructors

        private readonly IEventQueueController container;

        /// <summary>
        /// Create an EventQueueSearcher object
        /// </summary>
        public EventQueueSearcher( IEventQueueController owner, Guid qID, EventQueueType qType)
        {
            // An empty Guid counts as a missing queue id.
            if (qID == Guid.Empty)
            {
                throw new ArgumentNullException(nameof(qID));
            }
            // The owner is needed on every Fetch to look up the subscription.
            this.container = owner ?? throw new ArgumentNullException(nameof(owner));
            this.EventQueueGuid = qID;
            this.Type = qType;
            this.eventReader = null;
        }

        #endregion

        #region IEventQueue Implementation

        /// <summary>
        /// The event processing queue's unique identifier.
        /// </summary>
        public Guid EventQueueGuid
        {
            get; private set;
        }

        /// <summary>
        /// The type of event queue this represents. Consumer or Producer.
        /// </summary>
        public EventQueueType Type
        {
            get; private set;
        }

        /// <summary>
        /// Closes the producer or consumer the event queue and releases all resources held by this object.
        /// </summary>
        /// <remarks>
        /// Consumers: This method unsubscribes from the event queue. It is important to call this method when this event queue is no longer in use.
        /// Producers: Notify the system that this is no longer in use.
        /// </remarks>
        public virtual void Close()
        {
        }

        /// <summary>
        /// Protected Dispose called from IDispose.Dispose to free up disposable element. Called from both explicit in-code Dispose and Garbage Collector Finalize event.
        /// </summary>
        /// <param name="disposing">True Indicates non-finalize Dispose call.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Close is empty here; derived classes that override it get it called on
                // Dispose(true) only.
                Close();
            }
        }

        /// <summary>
        /// Releases all resources used by the current instance of the <see cref="EventQueueSearcher"/> class.
        /// Note: Call to Close.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Retrieves events that meet the requested criteria.
        /// </summary>
        /// <param name="source">A string identifying a certain subcomponent by name. The default value, or an empty string, indicates any source.</param>
        /// <param name="severity">A combination of severity options that are wanted.</param>
        /// <returns></returns>
        public IEnumerable<IEventData> Fetch(string source = null, SeverityLevel severity = SeverityLevel.All)
        {
            // Every Fetch looks up the subscription again and maps the source name even when the
            // reader is already cached.
            ushort sourceId = EnsureEventReaderAndGetSourceId(source);
            var result = new EventListEnumerable(EventQueueGuid, eventReader, new EventListFilter(
                                                                                 sourceId,
                                                                                 severity,
                                                                                 index: 0));

            // The enumerable wraps an existing sequence, so disposing it leaves eventReader
            // untouched. Each enumeration gets a fresh filtered enumerator.
            return result;
        }

        /// <summary>
        /// Retrieve events that are less old than the specified timespan.
        /// </summary>
        /// <param name="period">An amount of time measuring over until now, and for which to retrieve events.</param>
        /// <param name="source">A string identifying a certain subcomponent by name. The default value, or an empty string, indicates any source.</param>
        /// <param name="severity">A combination of severity options that are wanted.</param>
        /// <returns></returns>
        public IEnumerable<IEventData> Fetch(TimeSpan period, string source = null, SeverityLevel severity = SeverityLevel.All)
        {
            // The bound is taken once, in local time, when Fetch is called, not when the result is
            // enumerated. For example, a one-hour period at 10:00 gives 09:00.
            DateTime earliest = DateTime.Now - period;
            return this.Fetch(earliest, source, severity);
        }

        /// <summary>
        /// Retrieve events that are less as old as the specified timestamp.
        /// </summary>
        /// <param name="earliest">The earliest time to be included. Events that occured before this will not be included.</param>
        /// <param name="source">A string identifying a certain subcomponent by name. The default value, or an empty string, indicates any source.</param>
        /// <param name="severity">A combination of severity options that are wanted.</param>
        /// <returns></returns>
        public IEnumerable<IEventData> Fetch(DateTime earliest, string source = null, SeverityLevel severity = SeverityLevel.All)
        {
            ushort sourceId = EnsureEventReaderAndGetSourceId(source);
            var result = new EventListEnumerable(EventQueueGuid, eventReader, new EventListFilter(
                                                                                 sourceId,
                                                                                 severity,
                                                                                 index: 0,
                                                                                 earliest: earliest));

            return result;
        }

        /// <summary>
        /// Retrieve events w/ index >= StartAt from the log.
        /// </summary>
        /// <param name="startIndex">The index into the log at which to start (first event is index 0)</param>
        /// <param name="source">A string identifying a certain subcomponent by name. The default value, or an empty string, indicates any source.</param>
        /// <param name="severity">A combination of severity options that are wanted.</param>
        /// <returns></returns>
        public IEnumerable<IEventData> Fetch(int startIndex, string source = null, SeverityLevel severity = SeverityLevel.All)
        {
            ushort sourceId = EnsureEventReaderAndGetSourceId(source);
            // DateTime.MinValue is passed so that only the index, source and severity narrow the
            // result.
            var result = new EventListEnumerable(EventQueueGuid, eventReader, new EventListFilter(
                                                                                 sourceId,
                                                                                 severity,
                                                                                 startIndex,
                                                                                 earliest: DateTime.MinValue));
            return result;
        }

        /// <summary>
        /// Checks that the queue is still registered with its controller (KeyNotFoundException if not).
        /// </summary>
        public virtual void Validate()
        {
            GetSubscriptionInfo();
        }

        #endregion // IEventQueue Implementation

        #region Private Implementation

        private IEnumerable<IEventData>  eventReader;

        internal virtual void  Reset()
        { 
            // Clearing the cache makes the next Fetch ask the subscriber for its events again.
            eventReader = null;
        }

        private ushort EnsureEventReaderAndGetSourceId(string source)
        {
            ISubscriberEventQueue subscriber = GetSubscriptionInfo();

            // The reader is cached from the first call that finds an EventQueueSubscriber; later
            // calls reuse it. For any other subscriber it stays null, and enumerating the Fetch
            // result then throws InvalidOperationException.
            if (this.eventReader == null && subscriber is EventQueueSubscriber)
            {
                this.eventReader = (subscriber as EventQueueSubscriber).GetEvents();
            }

            var sourceMapping = GetMappedSourceId(subscriber, source);
            return sourceMapping;
        }

        private static ushort GetMappedSourceId(ISubscriberEventQueue subscriber, string source)
        {
            // 0xFFFF is returned whenever no mapping applies: a null or empty source, no
            // subscriber, no source table, or no key matching case-insensitively. Entries with
            // null or empty keys never match.
            if (string.IsNullOrEmpty(source) ||
                subscriber == null ||
                subscriber.Sources == null ||
                !subscriber.Sources.Any(item => !string.IsNullOrEmpty(item.Key) && 
                item.Key.Equals(source, StringComparison.OrdinalIgnoreCase)))
            {
                return 0xFFFF;
            }
            // Keys are compared ordinally, ignoring case. When several keys match, the first one's
            // id is used.
            return subscriber.Sources.FirstOrDefault(item => item.Key.Equals(source, StringComparison.OrdinalIgnoreCase)).Value;
        }

        private ISubscriberEventQueue GetSubscriptionInfo()
        {
            // The subscription is looked up by this queue's Guid on each call; no value is cached
            // here.
            return this.container.GetQueueSubscription(this.EventQueueGuid);
        }

        #endregion
    }
}
