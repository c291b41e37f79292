using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Consumer.EventQueueElements
{
    /// <summary>
    /// A registered event queue (registry key EventQueues\{id}) as a reader sees it: its name, source map and
    /// log files. The log files are the files of the event log folder whose name starts with the queue name
    /// (extension .dlog); their records are read with the record length the driver reports for them.
    /// </summary>
    public class EventQueueSubscriber : EventQueueSearcher, ISubscriberEventQueue
    {
        private const string LogFilePattern = "*.dlog";
        private readonly ILogHelper _logHelper;
        private readonly List<string> _logFiles = new List<string>();

        public EventQueueSubscriber(IEventQueueController owner, string subKeyName, string name, Dictionary<string, ushort> sourceMap, ILogHelper logHelper)
            : base(owner, new Guid(subKeyName), EventQueueType.Circular)
        {
            LogName = name;
            Sources = sourceMap ?? new Dictionary<string, ushort>();
            _logHelper = logHelper;
        }

        public Guid QueueId => EventQueueGuid;

        public string LogName { get; }

        /// <summary>
        /// 0 until known: the driver then reports it for each file.
        /// </summary>
        public uint RecordLength { get; set; }

        public Dictionary<string, ushort> Sources { get; }

        /// <summary>
        /// Finds the queue's log files in the folder (oldest first), up to the given total size.
        /// </summary>
        public void OpenLogFiles(string eventLogFolder, long maxAllowedFileSize)
        {
            _logFiles.Clear();
            if (!Directory.Exists(eventLogFolder))
            {
                return;
            }

            long total = 0;
            foreach (var file in new DirectoryInfo(eventLogFolder).GetFiles(LogFilePattern, SearchOption.AllDirectories)
                         .Where(f => f.Name.StartsWith(LogName, StringComparison.OrdinalIgnoreCase))
                         .OrderBy(f => f.LastWriteTimeUtc))
            {
                total += file.Length;
                if (total > maxAllowedFileSize)
                {
                    break;
                }

                _logFiles.Add(file.FullName);
            }
        }

        /// <summary>
        /// The events of all log files of the queue, in file order.
        /// </summary>
        public IEnumerable<IEventData> GetEvents()
        {
            foreach (var file in _logFiles.ToList())
            {
                List<IEventData> events;
                try
                {
                    using (var enumerable = new EventListEnumerable(QueueId, file, RecordLength, _logHelper))
                    {
                        events = enumerable.ToList();
                    }
                }
                catch (IOException e)
                {
                    _logHelper?.LogException($"Reading {file} failed", e);
                    continue;
                }

                foreach (var e in events)
                {
                    yield return e;
                }
            }
        }
    }
}
