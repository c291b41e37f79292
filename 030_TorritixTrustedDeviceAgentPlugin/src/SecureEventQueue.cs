using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.Agent.Plugin.SecureEventLog.DataProvider;
using Torritix.TrustedDevice.SecureEventLog;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.Sel.Common.DataElements;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog
{
    /// <summary>
    /// Wrapper for a commonly used secure event log
    /// </summary>
    internal class SecureEventQueue : IEventQueue, IDisposable, IConsumerEventQueue, ISubscriberEventQueue
    {
        private readonly ISecureLog _baseLog;
        private readonly SecureEventLogPlugin _manager;
        private int _referenceCount;
        private readonly Dictionary<string, ushort> _sourceMap = new Dictionary<string, ushort>();
        private readonly IEnumerable<RawEventData> _eventReader;
        private SecureEventLogDataSource _dataSource;
        private readonly string _queueName;

        /// <summary>
        /// Map of every unique event source that ever posted to this event queue
        /// </summary>
        public Dictionary<string, ushort> SourceMap
        {
            get { return _sourceMap; }
        }

        /// <summary>
        /// Handler to signal when new events arrive
        /// </summary>
        public event EventHandler NewEvents;

        /// <summary>
        /// Internal access for plugin management code.  Read this value only
        /// </summary>
        internal ISecureLog BaseLog
        {
            get { return _baseLog; }
        }

        internal SecureEventQueue(ISecureLog sl, SecureEventLogPlugin manager, string queueName)
        {
            // Wrap the secure log for access
            _baseLog = sl;
            _queueName = queueName;
            _manager = manager;
            // One enumerator is shared by every Fetch result, so the returned sequences all read
            // through the same reader.
            _eventReader = _baseLog.GetEventEnumerator();
        }

        /// <summary>
        /// Must run after EventQueueGuid is set, since the saved source map is looked up under that
        /// GUID. Restores the map before the data source is registered so Fetch by name works for
        /// sources from earlier runs.
        /// </summary>
        internal void Initialize()
        {
            try
            {
                // Entries are copied into the existing readonly map; a duplicate key would throw
                // from Add.
                var sm = _manager.RegistryHelper.ReadValue(
                    EventQueueGuid,
                    "SourceMap") as Dictionary<string, ushort>;
                if (sm != null)
                {
                    foreach (var s in sm.Keys)
                    {
                        _sourceMap.Add(s, sm[s]);
                    }
                }
            }
            catch (KeyNotFoundException)
            {
                // This exception can be safely ignored.
                // For a sourcemap query we expect the sourcemap key to not exist most times.
            }
            catch (Exception) //pass most exceptions through.
            {
                throw;
            }

            // The data source is created only here; Dispose before Initialize passes a null source
            // to RemoveSource.
            _dataSource = new SecureEventLogDataSource(this, _queueName, _manager.LogHelper);
            _manager.AddSource(_dataSource);
        }

        internal void Reference()
        {
            _referenceCount++;
        }

        public void Dispose()
        {
            // Each Reference call must be matched by one Dispose; only the call that brings the
            // count to zero releases the log and unregisters the queue and data source. Extra
            // Dispose calls drive the count negative and never release again.
            if (--_referenceCount == 0)
            {
                _baseLog.Dispose();
                _manager.RemoveQueue(this);
                _manager.RemoveSource(_dataSource);
            }
        }

        /// <summary>
        /// The GUID that was assigned to this event queue
        /// </summary>
        public Guid EventQueueGuid { get; internal set; }

        /// <summary>
        /// The type of event queue
        /// </summary>
        public EventQueueType Type { get; internal set; }

        public void Close()
        {
            _baseLog.Close();
        }

        public void Post(string source, EventSeverity severity, ushort eventFormat, byte[] rawEventData)
        {
            ushort sourceId;
            // Resolve the string source into a ushort based off unique sources (per file)
            if (_sourceMap.ContainsKey(source))
            {
                sourceId = _sourceMap[source];
            }
            else
            {
                // New ids are Count + 1, so ids run 1, 2, 3... in first-post order and 0 is never
                // handed out; a map of 3 entries gives the next source id 4. Past 65534 entries
                // the cast wraps and ids repeat.
                sourceId = (ushort)(_sourceMap.Count + 1);

                _sourceMap.Add(source, sourceId);
                // The whole map is rewritten on every new source so ids survive a restart;
                // Initialize reloads it, so ids only stay stable if this write completes.
                _manager.RegistryHelper.WriteValue(EventQueueGuid, "SourceMap", _sourceMap);
            }

            // Timestamps use local time, which the period-based Fetch also compares against.
            var ed = new SelEventData()
            {
                Timestamp = DateTime.Now,
                Severity = severity,
                Data = rawEventData,
                ComponentId = sourceId,
                MessageId = eventFormat
            };
            Post(ed);
        }

        public void Post(IEventData eventData)
        {
            // A log with no files gets its first file, named after the log with "_File.0"
            // appended, before the first write.
            if (_baseLog.Logs.Count == 0)
            {
                _baseLog.NewLogFile(_baseLog.Name + "_File.0");
            }
            _baseLog.WriteEvent(new RawEventData(eventData));

            // Signal the new events
            try
            {
                NewEvents?.Invoke(this, new EventArgs());
            }
            catch (Exception e)
            {
                _manager.LogHelper?.LogException("Caught exception signaling events", e);
            }
        }

        public IEnumerable<IEventData> Fetch(string source = null, SeverityLevel severity = SeverityLevel.SEV_ALL)
        {
            // Two cases here, match all sources or one specific source
            ushort eventSource = ushort.MaxValue;
            // ushort.MaxValue stands for "all sources" in the filter, so a mapped id must never
            // reach that value.
            if (source != null)
            {
                // An unknown source gives null rather than an empty sequence; callers must check
                // for null.
                if (!Sources.ContainsKey(source)) return null;
                eventSource = Sources[source];
            }

            // Return the information we've got
            return new EventListEnumerable(
                _eventReader,
                EventQueueGuid,
                new EventListFilter(
                    eventSource,
                    severity,
                    0,
                    default(DateTime)));
        }

        public IEnumerable<IEventData> Fetch(TimeSpan period, string source = null, SeverityLevel severity = SeverityLevel.SEV_ALL)
        {
            // Determine the timestamp after which we care about events           
            DateTime earliest = DateTime.Now - period;
            return Fetch(earliest, source, severity);
        }

        public IEnumerable<IEventData> Fetch(DateTime earliest, string source = null, SeverityLevel severity = SeverityLevel.SEV_ALL)
        {
            // Two cases here, match all sources or one specific source
            ushort eventSource = ushort.MaxValue;
            if (source != null)
            {
                if (!Sources.ContainsKey(source)) return null;
                eventSource = Sources[source];
            }

            // Return the information we've got
            return new EventListEnumerable(
                _eventReader,
                EventQueueGuid,
                new EventListFilter(
                    eventSource,
                    severity,
                    0,
                    earliest));
        }

        public IEnumerable<IEventData> Fetch(int startIndex, string source = null, SeverityLevel severity = SeverityLevel.SEV_ALL)
        {
            // Two cases here, match all sources or one specific source
            ushort eventSource = ushort.MaxValue;
            if (source != null)
            {
                if (!Sources.ContainsKey(source)) return null;
                eventSource = Sources[source];
            }

            // Return the information we've got
            return new EventListEnumerable(
                _eventReader,
                EventQueueGuid,
                new EventListFilter(
                    eventSource,
                    severity,
                    startIndex,
                    DateTime.MinValue));
        }

        /// <summary>
        /// Checks every record of the queue's log against its signature and chain; a record that fails
        /// throws SecureEventLogTamperException.
        /// </summary>
        public void Validate()
        {
            (_baseLog as SecureLog ?? throw new NotSupportedException($"Log {_baseLog.Name} cannot be validated")).Validate();
        }

        /// <summary>
        /// The provider's check of what it wrote: the same as Validate.
        /// </summary>
        public void ProviderValidate()
        {
            Validate();
        }

        public Guid QueueId
        {
            get { return EventQueueGuid; }
        }

        public string LogName
        {
            get { return _baseLog.Name; }
        }

        public uint RecordLength
        {
            get { return _baseLog.RecordLength; }
        }

        /// <summary>
        /// Same dictionary instance as SourceMap, so changes through either are shared.
        /// </summary>
        public Dictionary<string, ushort> Sources { get { return SourceMap; } }

        /// <summary>
        /// Events are posted one by one; each raises NewEvents, and a failure in one write stops
        /// the rest.
        /// </summary>
        public void Post(IEnumerable<IEventData> multipleEvents)
        {
            foreach (var e in multipleEvents)
            {
                Post(e);
            }
        }

        private class SelEventData : IEventData
        {
            #region IEventData impl.

            public DateTime Timestamp { get; set; }
            public EventSeverity Severity { get; set; }
            public ushort ComponentId { get; set; }
            public ushort MessageId { get; set; }
            public byte[] Data { get; set; }

            #endregion // IEventData impl.

            public SelEventData()
            {
            }
        }
    }
}
