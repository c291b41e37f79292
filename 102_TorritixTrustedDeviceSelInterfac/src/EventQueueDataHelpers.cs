/*
 * Turns the numeric component ids and message ids of an event queue into enum member names, and
 * reads the queue Guid an event class is tagged with. LoadEventData scans enums carrying
 * ComponentIdAttribute and MessageIdAttribute into a static map keyed by queue Guid. Both ToString
 * overloads lock that map and rescan it when the queue is absent. If no name is found, they return
 * the decimal number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Lookup entry for one queue: the enum that names component ids, plus one enum per component
    /// id that names its message ids.
    /// </summary>
    internal class EventQueueData
    {
        internal EventQueueData(Guid queueId, Type compIdType)
        {
            QueueId = queueId;
            ComponentIdType = compIdType;
            MessageIdTypes = new Dictionary<ushort, Type>();
        }

        internal Guid QueueId { get; }

        internal Type ComponentIdType { get; }

        internal IDictionary<ushort, Type> MessageIdTypes { get; }

        /// <summary>
        /// The first enum registered for a component id wins, and later duplicates are ignored
        /// instead of making Dictionary.Add throw.
        /// </summary>
        internal void AddMessageIdType(ushort componentId, Type messageIdType)
        {
            if (!MessageIdTypes.ContainsKey(componentId))
            {
                MessageIdTypes.Add(componentId, messageIdType);
            }
        }
    }

    public static class EventQueueDataHelpers
    {
        private static Dictionary<Guid, EventQueueData> _eventData = new Dictionary<Guid, EventQueueData>();

        private static readonly object _eventDataLock = new object();

        /// <summary>
        /// Scans each assembly twice, because a message enum is kept only when its queue already
        /// has a component entry. Both callers hold _eventDataLock while it runs.
        /// </summary>
        private static void LoadEventData()
        {
            var loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in loadedAssemblies)
            {
                try
                {
                    // Find all types that have the ComponentIdAttribute
                    foreach (var type in assembly.GetTypes())
                    {
                        // AllowMultiple lets one enum serve several queues, and each attribute
                        // adds its own entry. A queue keeps the first enum found for it.
                        foreach (ComponentIdAttribute attrib in type.GetCustomAttributes(typeof(ComponentIdAttribute), false))
                        {
                            if (!_eventData.ContainsKey(attrib.QueueId))
                            {
                                _eventData.Add(attrib.QueueId, new EventQueueData(attrib.QueueId, type));
                            }
                        }
                    }

                    // Once all of the component Id's are loaded then get all of the message Id's
                    foreach (var type in assembly.GetTypes())
                    {
                        foreach (MessageIdAttribute attrib in type.GetCustomAttributes(typeof(MessageIdAttribute), false))
                        {
                            if (_eventData.ContainsKey(attrib.QueueId))
                            {
                                _eventData[attrib.QueueId].AddMessageIdType(attrib.ComponentId, type);
                            }
                        }
                    }
                }
                catch (System.Reflection.ReflectionTypeLoadException) { }
            }
        }

        /// <summary>
        /// Example: if the queue's component enum has Storage = 3, then 3.ToString(queue) gives
        /// "Storage", and for an unknown queue it gives "3". The en-US culture fixes the digit
        /// format.
        /// </summary>
        public static string ToString(this ushort componentId, Guid eventQueueGuid)
        {
            string ret = componentId.ToString(new CultureInfo("en-US"));
            EventQueueData data = null;
            lock (_eventDataLock)
            {
                if (!_eventData.ContainsKey(eventQueueGuid))
                {
                    LoadEventData();
                }
                // A queue that is still missing after the first scan gets one more scan. If that
                // also fails, data stays null and the number is returned.
                if (!_eventData.TryGetValue(eventQueueGuid, out data))
                {
                    LoadEventData();
                    if (!_eventData.TryGetValue(eventQueueGuid, out data))
                    {
                        data = null;
                    }
                }
            }
            if (data != null)
            {
                try
                {
                    // Gives the member name when it is defined, or the number otherwise. This runs
                    // outside the lock.
                    ret = Enum.ToObject(data.ComponentIdType, componentId).ToString();
                }
                catch (ArgumentException) { }
            }
            return ret;
        }

        /// <summary>
        /// Same lookup, narrowed by component id: message 7 under component 3 takes its name from
        /// the enum tagged with this queue and component 3, or else stays "7". The conversion stays
        /// inside the lock.
        /// </summary>
        public static string ToString(this ushort messageId, Guid eventQueueGuid, ushort componentId)
        {
            lock (_eventDataLock)
            {
                if (!_eventData.ContainsKey(eventQueueGuid))
                {
                    LoadEventData();
                }
                string ret = messageId.ToString(new CultureInfo("en-US"));
                EventQueueData data = null;
                if (!_eventData.TryGetValue(eventQueueGuid, out data))
                {
                    LoadEventData();
                    if (!_eventData.TryGetValue(eventQueueGuid, out data))
                    {
                        data = null;
                    }
                }
                if (data != null && data.MessageIdTypes.ContainsKey(componentId))
                {
                    try
                    {
                        ret = Enum.ToObject(data.MessageIdTypes[componentId], messageId).ToString();
                    }
                    catch (ArgumentException) { }
                }
                return ret;
            }
        }

        /// <summary>
        /// Returns the QueueId of the first EventRecordAttribute on the record's runtime type or
        /// its base types, or Guid.Empty if there is none. Throws on null.
        /// </summary>
        public static Guid GetQueueGuid(this IEventData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            Guid ret = Guid.Empty;
            if (data.GetType().GetCustomAttributes(typeof(EventRecordAttribute), true).FirstOrDefault() is EventRecordAttribute attrib)
            {
                    ret = attrib.QueueId;
            }
            return ret;
        }
    }
}
