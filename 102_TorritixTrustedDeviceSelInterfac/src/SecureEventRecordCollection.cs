/*
 * Holds the event records of one queue. Every record that enters through a constructor, Add or the
 * indexer setter goes through SecureEventRecord.FromGenericEvent with the current EventQueueId,
 * and the result is stored in a private list. Reads, removal and enumeration all work on those
 * stored results.
 */
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    public class SecureEventRecordCollection : ICollection<IEventData>
    {
        /// <summary>
        /// Changing this affects only records added afterwards; records already stored keep the id
        /// they were converted with.
        /// </summary>
        public Guid EventQueueId { get; set; }

        private List<IEventData> _list = new List<IEventData>();

        public SecureEventRecordCollection()
        {
        }

        public SecureEventRecordCollection(Guid eventQueueId)
        {
            EventQueueId = eventQueueId;
        }

        public SecureEventRecordCollection(Guid eventQueueId, IEnumerable<IEventData> list)
        {
            // A null sequence throws, unlike the other constructors, which start empty.
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }
            EventQueueId = eventQueueId;
            foreach (var item in list)
            {
                _list.Add(SecureEventRecord.FromGenericEvent(EventQueueId, item));
            }
        }

        public int Count => _list.Count;

        public bool IsReadOnly => false;

        public void Add(IEventData item)
        {
            _list.Add(SecureEventRecord.FromGenericEvent(EventQueueId, item));
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Contains and Remove compare against the converted records using their equality, not
        /// against the objects the caller first passed in.
        /// </summary>
        public bool Contains(IEventData item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(IEventData[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public IEnumerator<IEventData> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        public bool Remove(IEventData item)
        {
            return _list.Remove(item);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _list?.GetEnumerator();
        }

        public IEventData this[int index] { get => _list[index]; set => _list[index] = SecureEventRecord.FromGenericEvent(EventQueueId, value); }
    }
}
