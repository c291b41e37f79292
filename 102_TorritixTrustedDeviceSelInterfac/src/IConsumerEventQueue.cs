using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Interface for Consumer/ public event queue
    /// </summary>
    public interface IConsumerEventQueue : IDisposable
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
        /// Fetch events for giving severity level and source path
        /// </summary>
        /// <param name="source">Log file path/source name</param>
        /// <param name="severity">Severity level to filter events</param>
        IEnumerable<IEventData> Fetch(string source = default, SeverityLevel severity = SeverityLevel.All);

        /// <summary>
        /// Fetch events from the specified time duration for giving severity level and source
        /// </summary>
        /// <param name="period">Events time duration</param>
        /// <param name="source">Log file path/source name</param>
        /// <param name="severity">Severity level to filter events</param>
        IEnumerable<IEventData> Fetch(TimeSpan period, string source = default, SeverityLevel severity = SeverityLevel.All);

        /// <summary>
        /// Fetch events from the specified date for giving severity level and source path
        /// </summary>
        /// <param name="earliest">Start date and time for event records</param>
        /// <param name="source">log file path/source name</param>
        /// <param name="severity">Severity level to filter events</param>
        IEnumerable<IEventData> Fetch(DateTime earliest, string source = default, SeverityLevel severity = SeverityLevel.All);

        /// <summary>
        /// Fetch data starting from a specef event record
        /// </summary>
        /// <param name="startIndex">Start index record to read events</param>
        /// <param name="source">log file path/source name</param>
        /// <param name="severity">Severity level to filter events</param>
        IEnumerable<IEventData> Fetch(int startIndex, string source = default, SeverityLevel severity = SeverityLevel.All);

        /// <summary>
        /// Do event queue integrity checks for security enabled queues
        /// </summary>
        void Validate();
    }
}
