using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Base of the typed records of the secure event log. A record class names the (queue, component,
    /// message) triples it stands for with [EventRecord]; the all-zero queue id matches every queue (system
    /// records). Reading turns a raw record into the class registered for its triple, which decodes its Data
    /// in DeserializeData; writing takes Data, which a record fills in SerializeData when it has none yet.
    /// </summary>
    public class SecureEventRecord : IEventData
    {
        private static readonly ConcurrentDictionary<Tuple<Guid, ushort, ushort>, Type> RecordTypes =
            new ConcurrentDictionary<Tuple<Guid, ushort, ushort>, Type>();

        private byte[] _data;
        private bool _serializing;

        public SecureEventRecord()
        {
            var attribute = RecordAttributes(GetType()).FirstOrDefault();
            if (attribute != null)
            {
                ComponentId = attribute.ComponentId;
                MessageId = attribute.MessageId;
            }

            Severity = EventSeverity.Information;
            Timestamp = DateTime.Now;
        }

        /// <summary>
        /// A record of the given message; the component is the one the class registers for that message.
        /// </summary>
        public SecureEventRecord(ushort msgId, EventSeverity? severity = null, DateTime? timeStamp = null)
            : this()
        {
            var attribute = RecordAttributes(GetType()).FirstOrDefault(a => a.MessageId == msgId);
            if (attribute != null)
            {
                ComponentId = attribute.ComponentId;
            }

            MessageId = msgId;
            Severity = severity ?? EventSeverity.Information;
            Timestamp = timeStamp ?? DateTime.Now;
        }

        public DateTime Timestamp { get; set; }

        public EventSeverity Severity { get; set; }

        public ushort ComponentId { get; set; }

        public ushort MessageId { get; set; }

        public byte[] Data
        {
            get
            {
                if (_data == null && !_serializing)
                {
                    _serializing = true;
                    try
                    {
                        SerializeData();
                    }
                    finally
                    {
                        _serializing = false;
                    }
                }

                return _data;
            }
            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Fills Data from the record's own fields.
        /// </summary>
        protected virtual void SerializeData()
        {
        }

        /// <summary>
        /// Fills the record's own fields from Data.
        /// </summary>
        protected virtual void DeserializeData()
        {
        }

        /// <summary>
        /// The readable form of Data.
        /// </summary>
        protected virtual string StringData()
        {
            return Data == null ? string.Empty : BitConverter.ToString(Data);
        }

        public override string ToString()
        {
            return $"{Timestamp:u} {Severity} {ComponentId}/{MessageId}: {StringData()}";
        }

        /// <summary>
        /// Reads one serialized record (RawEventData layout) of the queue as its typed record.
        /// </summary>
        public static IEventData Deserialize(Guid queueId, byte[] bytes)
        {
            return Translate(queueId, RawEventData.Deserialize(bytes));
        }

        /// <summary>
        /// The typed record of the queue for a generic event (a typed record is returned as it is).
        /// </summary>
        public static IEventData FromGenericEvent(Guid queueId, IEventData eventData)
        {
            if (eventData == null || eventData is SecureEventRecord)
            {
                return eventData;
            }

            return Translate(queueId, new RawEventData(eventData));
        }

        /// <summary>
        /// The typed record of the queue for a raw record: an instance of the class registered for its
        /// (queue, component, message), or a plain SecureEventRecord when none is.
        /// </summary>
        public static IEventData Translate(Guid queueId, RawEventData raw)
        {
            if (raw == null)
            {
                return null;
            }

            SecureEventRecord record = null;
            var type = FindRecordType(queueId, raw.ComponentId, raw.MessageId);
            if (type != null)
            {
                try
                {
                    record = (SecureEventRecord)Activator.CreateInstance(type, true);
                }
                catch (Exception)
                {
                    record = null;
                }
            }

            record = record ?? new SecureEventRecord();
            record.Timestamp = raw.Timestamp;
            record.Severity = raw.Severity;
            record.ComponentId = raw.ComponentId;
            record.MessageId = raw.MessageId;
            record._data = raw.Data;
            if (raw.Data != null)
            {
                try
                {
                    record.DeserializeData();
                }
                catch (Exception)
                {
                    // The raw data stays readable through Data.
                }
            }

            return record;
        }

        /// <summary>
        /// A concrete record class; a type that cannot be loaded (its assembly's dependencies are missing) is none.
        /// </summary>
        private static bool IsRecordType(Type type)
        {
            try
            {
                return typeof(SecureEventRecord).IsAssignableFrom(type) && !type.IsAbstract;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static IEnumerable<EventRecordAttribute> RecordAttributes(Type type)
        {
            return type.GetCustomAttributes(typeof(EventRecordAttribute), true).Cast<EventRecordAttribute>();
        }

        private static Type FindRecordType(Guid queueId, ushort componentId, ushort messageId)
        {
            var key = Tuple.Create(queueId, componentId, messageId);
            if (RecordTypes.TryGetValue(key, out var known))
            {
                return known;
            }

            Type found = null;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }

                foreach (var type in types.Where(IsRecordType))
                {
                    foreach (var attribute in type.GetCustomAttributes(typeof(EventRecordAttribute), false).Cast<EventRecordAttribute>())
                    {
                        if (attribute.ComponentId != componentId || attribute.MessageId != messageId)
                        {
                            continue;
                        }

                        if (attribute.QueueId == queueId)
                        {
                            found = type;
                            break;
                        }

                        if (attribute.QueueId == Guid.Empty && found == null)
                        {
                            found = type;
                        }
                    }

                    if (found != null && RecordAttributes(found).Any(a => a.QueueId == queueId))
                    {
                        break;
                    }
                }
            }

            RecordTypes[key] = found;
            return found;
        }
    }
}
