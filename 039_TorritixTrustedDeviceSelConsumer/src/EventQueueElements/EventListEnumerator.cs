using System;
using System.Collections.Generic;
using System.IO;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Consumer.EventQueueElements
{
    /// <summary>
    /// Enumerates events from an event list or from a stream of fixed-length event records.
    /// </summary>
    public class EventListEnumerator :
        IEnumerator<IEventData>
    {
        private IEnumerator<IEventData> _events;
        private IEnumerable<IEventData> _currentLogEnum;
        private readonly EventListFilter _filter;
        private int _index;
        private Stream _eventStream;
        private readonly uint _eventStreamRecordLength;
        private readonly Guid _queueId;

        internal EventListEnumerator(Guid queueId, IEnumerator<IEventData> events, EventListFilter filter = null)
        {
            _queueId = queueId;
            _events = events;
            _filter = filter;
        }

        internal EventListEnumerator(Guid queueId, Stream bytes, uint recordLength)
        {
            _queueId = queueId;
            _eventStream = bytes;
            _eventStreamRecordLength = recordLength;
        }

        /// <summary>
        /// The current element in the collection.
        /// </summary>
        public IEventData Current
        {
            get;
            private set;
        }

        /// <summary>
        /// CurrentData
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }

        /// <summary>
        /// Protected Dispose called from IDispose.Dispose to free up disposable element. Called from both explicit in-code Dispose and Garbage Collector Finalize event.
        /// </summary>
        /// <param name="disposing">True Indicates non-finalize Dispose call.</param>
        protected virtual void Dispose( bool disposing)
        {
            // This stream is the one passed in, which the creating EventListEnumerable holds for
            // its other enumerators and disposes itself.
            _eventStream = null;
            _events?.Dispose();
            _events = null;
        }

        /// <summary>
        /// Releases all resources used by the current instance of the <see cref="EventListEnumerator"/> class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the next record and advances to the next element in the collection.
        /// </summary>
        /// <returns><c>true</c> if a new element exists; otherwise, <c>false</c>.</returns>
        public bool MoveNext()
        {
            // ReadLogFile builds the event sequence on the first call only. If it fails, no event
            // is returned and the next call tries again.
            if (ReadLogFile())
                while (_events.MoveNext())
                {
                    // The index counts every event read, including those the filter rejects, so
                    // the filter sees raw positions. The first event read gets index 1.
                    ++_index;
                    if (_filter != null && !_filter.Include(_events.Current, _index))
                        continue;
                    Current = _events.Current;
                    return true;
                }

            return false;
        }

        /// <summary>
        /// The Reset
        /// </summary>
        public void Reset()
        {
            _events.Reset();
            _index = 0;
        }

        /// <summary>
        /// Reads the log file.
        /// note that this doesn't specify return exception - ever. When an exception is thrown, the log is returned
        /// with no data if it could not read any, or all the data that could be read
        /// </summary>
        private bool ReadLogFile()
        {
            // Once an enumerator exists the stream is not read again; later calls continue from
            // the current position.
            if (_events != null)
                return true;
            try
            {
                if (_currentLogEnum == null)
                {
                    _currentLogEnum = ReadEvents();
                }
                if (_currentLogEnum == null)
                {
                    Current = null;
                }
                else
                {
                    _events = _currentLogEnum.GetEnumerator();
                }
            }
            catch (StackOverflowException)
            {
                throw;
            }
            catch (Exception)
            {
                // The partial sequence is dropped and _events stays null, so the next MoveNext
                // starts the whole read over.
                if (_currentLogEnum != null)
                {
                    if (_currentLogEnum is IDisposable)
                        (_currentLogEnum as IDisposable).Dispose();
                    _currentLogEnum = null;
                }
                return false;
            }
            return (_events != null);
        }

        private IEnumerable<IEventData> ReadEvents()
        {
            // Without a stream the result is an empty list, never null.
            if (_eventStream == null)
            {
                return new List<IEventData>();
            }

            var events = new List<IEventData>();
            // A length above int.MaxValue turns negative here and is then rejected by
            // GetEventBytes.
            int recordLength = (int)_eventStreamRecordLength;
            byte[] allBytes;
            // Enumerators of one EventListEnumerable share its stream, so one reads it at a time.
            lock (_eventStream)
            {
                allBytes = GetEventBytes(_eventStream, recordLength);
            }
            try
            {
                // Bytes short of a full record are ignored. For example, 1000 bytes with 96-byte
                // records give 10 records, and the last 40 bytes are dropped.
                int numRecords = allBytes.Length / recordLength;
                for (int i = 0; i < numRecords; i++)
                {
                    byte[] currentEvent = new byte[recordLength];
                    Array.Copy(allBytes, i * recordLength, currentEvent, 0, recordLength);
                    // Records that deserialize to null are skipped. An exception ends the loop,
                    // and the events gathered so far are still returned.
                    IEventData deserializedEvent = SecureEventRecord.Deserialize(_queueId, currentEvent);
                    if(deserializedEvent != null)
                    {
                        events.Add(deserializedEvent);
                    }
                }
            }
            catch (Exception)
            { }
            return events;
        }

        private static byte[] GetEventBytes(Stream stream, int recordLength)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            if (recordLength < 1)
            {
                throw new ArgumentNullException("recordLength");
            }
            int readLength = recordLength;
            List<byte> eventData = new List<byte>();
            // A stream already at its end is rewound, so a second read of the same stream starts
            // from the first record. This needs a seekable stream.
            if (stream.Position == stream.Length)
            {
                stream.Position = 0;
            }
            while (true)
            {
                // The stream is read one record length at a time until Read returns 0.
                byte[] bytes = new byte[readLength];
                try
                {
                    int bytesRead = stream.Read(bytes, 0, readLength);
                    if (bytesRead == 0)
                    {
                        break;
                    }
                    if (bytesRead < readLength)
                    {
                        Array.Resize(ref bytes, bytesRead);
                    }
                    eventData.AddRange(bytes);
                }
                catch (IOException ex)
                {
                    // This one IOException code ends reading like end of stream and keeps the
                    // bytes already read. Any other IOException propagates.
                    if (ex.HResult == -2147024262)
                    {
                        break;
                    }
                    throw;
                }
            }

            return eventData.ToArray();
        }
    }
}
