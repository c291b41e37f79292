using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Combines the consumer and provider entry points with inspection of subscriptions and on-disk
    /// log files.
    /// </summary>
    public interface IEventQueueController : IConsumer, IProvider
    {
        /// <summary>
        /// Lists the current active subscriptions of the event provider
        /// </summary>
        /// <returns>List of Subscriber event queue with subscription details</returns>
        List<ISubscriberEventQueue> ListSubscriptions();

        /// <summary>
        /// Gets the subscription details of the specified queue
        /// </summary>
        /// <param name="qID">Guid of the queue</param>
        /// <returns>Subscription details for the specified event queue</returns>
        ISubscriberEventQueue GetQueueSubscription(Guid qID);

        /// <summary>
        /// Gets the full path of the log files for the event queue
        /// </summary>
        /// <param name="qID">Queue Guid</param>
        /// <returns>List of file names</returns>
        List<string> GetEventQueueFileList(Guid qID);

        /// <summary>
        /// Reads the file and return the data
        /// </summary>
        /// <returns>Queue Event record file as byte array</returns>
        byte[] GetEventFileBytes(string eventFile, int recordLength);

        /// <summary>
        /// Gets total number of event records in the event queue
        /// </summary>
        /// <returns>Count of events in the event log</returns>
        int GetEventLogCount();
    }
}
