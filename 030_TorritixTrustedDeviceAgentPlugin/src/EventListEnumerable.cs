/*
 * Wraps a sequence of raw events so that each enumeration pairs a fresh source enumerator with the
 * queue id and the optional filter, and hands the three to EventListEnumerator, which yields
 * IEventData.
 */
using Torritix.TrustedDevice.Sel.Common.DataElements;
using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;


namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog
{
    public class EventListEnumerable: IEnumerable<IEventData>
    {
        private readonly IEnumerable<RawEventData> _events;
        private readonly EventListFilter _filter;
        private readonly Guid _eventQueueId;

        internal EventListEnumerable(IEnumerable<RawEventData> events, Guid eventQueueId, EventListFilter filter=null)
        {
            _events= events;
            _filter= filter;
            _eventQueueId= eventQueueId;
        }

        public IEnumerator<IEventData> GetEnumerator()
        {
            // Each call asks the source for a new enumerator, so repeated enumeration starts over
            // whenever the source supports it.
            return new EventListEnumerator(_events.GetEnumerator(), _eventQueueId, _filter);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
