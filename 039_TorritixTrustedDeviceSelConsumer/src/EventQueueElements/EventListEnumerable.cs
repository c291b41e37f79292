using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Consumer.EventQueueElements
{
    /// <summary>
    /// Provides enumeration over events from an event list, an event file or a stream of event records.
    /// </summary>
    public class EventListEnumerable : IEnumerable<IEventData>, IDisposable
    {
        private readonly IEnumerable<IEventData> _events;
        private Stream _eventStream;
        private readonly uint _eventStreamRecordLength;
        private readonly EventListFilter _filter;
        private IEnumerator<IEventData> _currentEnumerator;
        private readonly Guid _queueId;

        internal EventListEnumerable(Guid queueId, IEnumerable<IEventData> events,
                                     EventListFilter filter = null)
        {
            _queueId = queueId;
            _events = events;
            _filter = filter;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventListEnumerable"/> class.
        /// </summary>
        /// <param name="eventFile">The event file.</param>
        /// <param name="recordLength">Length of the record a single record. when set to 0, the value is read from the current file.</param>
        public EventListEnumerable(Guid queueId, string eventFile, uint recordLength, ILogHelper logHelper)
            : this(queueId, null, null)
        {
            // The queue id is already set by the chained constructor; the body sets it again to
            // the same value.
            _queueId = queueId;
            // Open the file with the same kind of share the API has internally (SimpleFileSystem.Win32)
            _eventStream = File.Open(eventFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            // A record length of 0 is taken from the device through an ioctl on the opened file.
            // The cast holds because File.Open returns a FileStream.
            if (recordLength < 1)
            {
                IoctlUtility ioctlUtil = new IoctlUtility(new DeviceIoWrapper(), logHelper);
                recordLength = ioctlUtil.GetRecordLength(((FileStream)_eventStream));
            }
            // From here on the length is always the value handed to each enumerator. The
            // enumerator rejects values below 1 when it reads.
            _eventStreamRecordLength = recordLength;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventListEnumerable"/> class.
        /// </summary>
        /// <param name="stream">Stream from which to read the event bytes</param>
        /// <param name="recordLength">Length of the record a single record</param>
        public EventListEnumerable(Guid queueId, Stream stream, uint recordLength)
            : this(queueId, null, null)
        {
            _queueId = queueId;
            _eventStream = stream;
            _eventStreamRecordLength = recordLength;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.</returns>
        public IEnumerator<IEventData> GetEnumerator()
        {
            // Stream-based instances give each caller its own enumerator over the shared stream,
            // which each reads whole; the latest one is kept for Dispose.
            if (_eventStream != null)
            {
                _currentEnumerator = new EventListEnumerator(_queueId, _eventStream, _eventStreamRecordLength);
                return _currentEnumerator;
            }
            if (_events != null)
            {
                // List-based instances give each caller a fresh enumerator that carries the
                // filter.
                return new EventListEnumerator(_queueId, _events.GetEnumerator(), _filter);
            }
            // A stream-based instance also ends up here after Dispose, because Dispose clears the
            // stream and no list was given.
            throw new System.InvalidOperationException("No log queue specified");
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Protected Dispose called from IDispose.Dispose to free up disposable element. Called from both explicit in-code Dispose and Garbage Collector Finalize event.
        /// </summary>
        /// <param name="disposing">True Indicates non-finalize Dispose call.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The stream is disposed here only; the enumerators that share it leave it open.
                if (_eventStream != null)
                {
                    _eventStream.Dispose();
                    _eventStream = null;
                }
                if (_currentEnumerator != null)
                {
                    _currentEnumerator.Dispose();
                    _currentEnumerator = null;
                }
            }
        }

        /// <summary>
        /// Releases all resources used by the current instance of the <see cref="EventListEnumerable"/> class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
