/*
 * Exposes a sequence of raw event records as IEventData, translating each current record with the
 * queue id and skipping records an optional filter rejects. MoveNext advances the inner enumerator
 * while counting positions for the filter, Reset rewinds both, and disposing releases the inner
 * enumerator once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.Sel.Common.DataElements;

namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog
{
    public class EventListEnumerator : IEnumerator<IEventData>
    {
        private IEnumerator<RawEventData> _events;
        private readonly EventListFilter _filter;
        /// <summary>
        /// Counts every raw record consumed, rejected ones included, starting at 1, so the filter
        /// sees positions in the unfiltered sequence.
        /// </summary>
        private int _index;
        private readonly Guid _eventQueueId;

        #region IDisposable Pattern

        // To detect redundant calls
        bool _disposedValue = false;

        internal EventListEnumerator(IEnumerator<RawEventData> events, Guid eventQueueId, EventListFilter filter = null)
        {
            _events = events;
            _filter = filter;
            _eventQueueId = eventQueueId;
        }

        ~EventListEnumerator() {
            Dispose(false);
        }
        #endregion
        public IEventData Current
        {
            get
            {
                // Calls Translate again on every read rather than caching a result.
                return SecureEventRecord.Translate(_eventQueueId, _events.Current);
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return SecureEventRecord.Translate(_eventQueueId, _events.Current);
            }
        }

        public bool MoveNext()
        {
            while (_events.MoveNext()) {
                ++_index;
                // A null filter accepts every record, so the wrapper then yields exactly the inner
                // sequence.
                if (null == _filter ||_filter.Include(_events.Current, _index)) {
                    return true;
                }
            }

            return false;
        }

        public void Reset()
        {
            _events.Reset();
            // Zeroing the counter keeps filter positions consistent after a rewind.
            _index = 0;
        }
        #region IDisposable Pattern

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue) {
                if (disposing && _events != null) {
                    _events.Dispose();
                    _events = null;
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
