using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Common.DataElements
{
    public class RawEventData : IRawEventData, IEquatable<RawEventData>
    {
        /// <summary>
        /// Fixed layout: ticks (8 bytes), severity (4), component (2), message (2), payload length
        /// (4), then payload. BitConverter writes in the machine's byte order, so both ends must
        /// share it.
        /// </summary>
        public const int DateTimeOffset = 0;
        public const int SeverityOffset = 8;
        public const int ComponentIdOffset = 12;
        public const int MessageIdOffset = 14;
        public const int DataLengthOffset = 16;
        public const int DataOffset = 20;
        /// <summary>
        /// Header size only, excluding payload, so it equals DataOffset.
        /// </summary>
        public const int RecordSize = 20;

        public DateTime Timestamp { get; set; }
        public EventSeverity Severity { get; set; }
        public UInt16 ComponentId { get; set; }
        public UInt16 MessageId { get; set; }
        public byte[] Data { get; set; }

        /// <summary>
        /// Constructor of RawEventData class.
        /// </summary>
        /// <param name="timeStamp">Event happen time</param> 
        /// <param name="severity">Event severity</param>
        /// <param name="componentId">The component that the event triggered from</param>
        /// <param name="messageId">The message id which describe the event</param>
        /// <param name="data">Raw data belong to the message</param>>
        public RawEventData(DateTime timeStamp, EventSeverity severity, UInt16 componentId, UInt16 messageId, byte[] data)
        {
            Timestamp   = timeStamp;
            Severity    = severity;
            ComponentId = componentId;
            MessageId   = messageId;

            if (data != null)
            {
                // Copy the caller's array so later changes to it do not alter this record.
                Data = new byte[data.Length];
                data.CopyTo(Data, 0);
            }
        }

        /// <summary>
        /// Constructor of RawEventData class.
        /// </summary>
        /// <param name="rec">An instance of an event</param>
        public RawEventData(IEventData rec)
        {
            if (rec == null)
            {
                throw new ArgumentNullException(nameof(rec));
            }

            Timestamp   = rec.Timestamp;
            Severity    = rec.Severity;
            ComponentId = rec.ComponentId;
            MessageId   = rec.MessageId;

            if (rec.Data != null)
            {
                // Copy so the record does not share the source event's buffer.
                Data = new byte[rec.Data.Length];
                rec.Data.CopyTo(Data, 0);
            }
        }

        /// <summary>
        /// Constructor of RawEventData class.
        /// </summary>
        public RawEventData()
        { }

        /// <summary>
        /// Import an instance of an event from a serialized byte array
        /// </summary>
        /// <param name="serializedData">Data to be deserialized into and IEventData</param>
        /// <returns>Instance of an event</returns>
        /// <exception cref="ArgumentNullException" ></exception>
        /// <exception cref="ArgumentException" ></exception>
        public static RawEventData Deserialize(byte[] serializedData)
        {
            RawEventData record = new RawEventData();

            // An empty array is rejected the same way as null.
            if ((serializedData == null) || (serializedData.Length == 0))
            {
                throw new ArgumentNullException(nameof(serializedData));
            }

            if (serializedData.Length < RecordSize)
            {
                throw new ArgumentException($"Data length of {serializedData.Length} is too small for record", nameof(serializedData));
            }

            // Only Ticks are stored, so the restored DateTime has Kind Unspecified. A tick count
            // outside DateTime's range throws ArgumentOutOfRangeException.
            record.Timestamp   = new DateTime(BitConverter.ToInt64(serializedData, DateTimeOffset));
            // Enum.ToObject accepts any Int32, including values EventSeverity does not define.
            record.Severity    = (EventSeverity)Enum.ToObject(typeof(EventSeverity), BitConverter.ToInt32(serializedData, SeverityOffset));
            record.ComponentId = BitConverter.ToUInt16(serializedData, ComponentIdOffset);
            record.MessageId   = BitConverter.ToUInt16(serializedData, MessageIdOffset);

            uint dataLength = BitConverter.ToUInt32(serializedData, DataLengthOffset);
            // Payload is read only when the length field is non-zero and that many bytes follow
            // the header. Otherwise Data stays null. Bytes past the stated length are ignored.
            if (dataLength > 0  &&  serializedData.Length >= RecordSize + dataLength)
            {
                record.Data = new byte[dataLength];
                Array.Copy(serializedData, RecordSize, record.Data, 0, dataLength);
            }

            return record;
        }

        /// <summary>
        /// Serialize an event instance into a byte array.
        /// </summary>
        public byte[] Serialize()
        {
            // Example: a 3-byte payload gives a 23-byte array. The length field holds 3 at bytes
            // 16-19 and the payload fills bytes 20-22.
            byte[] serialized = new byte[RecordSize + (Data?.Length ?? 0)];

            BitConverter.GetBytes(Timestamp.Ticks).CopyTo(serialized, DateTimeOffset);
            BitConverter.GetBytes((int)Severity).CopyTo(serialized, SeverityOffset);
            BitConverter.GetBytes(ComponentId).CopyTo(serialized, ComponentIdOffset);
            BitConverter.GetBytes(MessageId).CopyTo(serialized, MessageIdOffset);
            BitConverter.GetBytes(Data?.Length ?? 0).CopyTo(serialized, DataLengthOffset);
            if (Data != null)
            {
                Data.CopyTo(serialized, DataOffset);
            }
            return serialized;
        }

        /// <summary>
        /// Compares between two instances of an event.
        /// </summary>
        /// <param name="other">An event which is already instanciated from </param>
        /// <returns>True - two instances are identical</returns>
        public bool Equals(RawEventData other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            else if (other == null)
            {
                return false;
            }

            // A null payload and an empty payload count as equal.
            int dataLen = Data?.Length ?? 0;
            int otherDataLength = other.Data?.Length ?? 0;

            if (dataLen != otherDataLength)
            {
                return false;
            }

            for (int index = 0;  index < dataLen;  index++)
            {
                if (Data[index] != other.Data[index])
                {
                    return false;
                }
            }

            return (Timestamp   == other.Timestamp)   &&
                   (Severity    == other.Severity)    &&
                   (ComponentId == other.ComponentId) &&
                   (MessageId   == other.MessageId);
        }

        /// <summary>
        /// Compares between this instance of an event and an object
        /// </summary>
        /// <param name="obj">A event being compared to this event instance</param>
        /// <returns>True - two instances are identical</returns>
        public override bool Equals(object obj)
        {
            // Objects that are not RawEventData become null here and compare unequal.
            return Equals(obj as RawEventData);
        }

        /// <summary>
        /// Generate a hash code for this object
        /// </summary>
        /// <returns>A hash code for this event instance</returns>
        public override int GetHashCode()
        {
            // All properties are settable and feed the hash. Changing a record while it is a
            // dictionary key or set member makes it unfindable.
            int hash = -1384037336;
            hash = hash * -1521134295 + Timestamp.GetHashCode();
            hash = hash * -1521134295 + Severity.GetHashCode();
            hash = hash * -1521134295 + ComponentId.GetHashCode();
            hash = hash * -1521134295 + MessageId.GetHashCode();
            if (Data != null)
            {
                foreach (byte value in Data)
                {
                    hash = hash * -1521134295 + value;
                }
            }

            return hash;
        }
    }
}
