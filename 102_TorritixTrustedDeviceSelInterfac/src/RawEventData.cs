/*
 * Holds one log event and converts it to and from a byte record. The record has a fixed 20-byte
 * header holding the tick count, severity, component id, message id and payload length, followed
 * by the payload. Deserialize reads the same offsets that Serialize writes. The constructors copy
 * payload arrays, and Equals and GetHashCode both compare payloads by content, so two records with
 * separate but identical payloads are equal.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using Newtonsoft.Json;

namespace Torritix.TrustedDevice.Sel.Interfaces;

public class RawEventData : IRawEventData, IEquatable<RawEventData>
{
    /// <summary>
    /// Offsets are chained from field sizes: 0, 8, 12, 14, 16, and then 20, where the payload
    /// begins.
    /// </summary>
    public const int DateTimeOffset = 0;
    public const int SeverityOffset = DateTimeOffset + sizeof(long);
    public const int ComponentIdOffset = SeverityOffset + sizeof(Int32);
    public const int MessageIdOffset = ComponentIdOffset + sizeof(ushort);
    public const int DataLengthOffset = MessageIdOffset + sizeof(ushort);
    public const int DataOffset = DataLengthOffset + sizeof(Int32);
    /// <summary>
    /// RecordSize equals DataOffset, so it counts only the 20-byte header and no payload.
    /// </summary>
    public const int RecordSize = DataOffset;

    public DateTime Timestamp { get; set; }
    public EventSeverity Severity { get; set; }
    public ushort ComponentId { get; set; }
    public ushort MessageId { get; set; }
    public byte[]? Data { get; set; }

    public RawEventData(DateTime timeStamp, EventSeverity severity, ushort componentId, ushort messageId, byte[]? data)
    {
        Timestamp = timeStamp;
        Severity = severity;
        ComponentId = componentId;
        MessageId = messageId;
        // The payload is copied, so later changes to the caller's array don't reach this event; a
        // null payload leaves Data null.
        if (data != null)
        {
            Data = new byte[data.Length];
            data.CopyTo(Data, 0);
        }
    }

    public RawEventData(IEventData rec)
    {
        ArgumentNullException.ThrowIfNull(rec);

        Timestamp = rec.Timestamp;
        Severity = rec.Severity;
        ComponentId = rec.ComponentId;
        MessageId = rec.MessageId;
        if (rec.Data != null)
        {
            Data = new byte[rec.Data.Length];
            rec.Data.CopyTo(Data, 0);
        }
    }

    public RawEventData()
    {
    }

    public static RawEventData Deserialize(byte[] serializedData)
    {
        RawEventData data = new RawEventData();

        // Null and empty input both throw ArgumentNullException: a null array yields null, which
        // ?? true treats like empty.
        if (serializedData?.Length.Equals(0) ?? true)
        {
            throw new ArgumentNullException(nameof(serializedData));
        }

        // A buffer shorter than the 20-byte header throws; a buffer holding only the header is
        // accepted.
        if (serializedData.Length < DataOffset)
        {
            throw new ArgumentException($"Data length of {serializedData.Length} is too small for record", nameof(serializedData));
        }

        // Only ticks are stored, so the DateTimeKind comes back Unspecified.
        data.Timestamp = new DateTime(BitConverter.ToInt64(serializedData, DateTimeOffset));
        // Enum.ToObject accepts any Int32, so an undefined severity number passes through
        // unchanged.
        data.Severity = (EventSeverity)Enum.ToObject(typeof(EventSeverity), BitConverter.ToInt32(serializedData, SeverityOffset));
        data.ComponentId = BitConverter.ToUInt16(serializedData, ComponentIdOffset);
        data.MessageId = BitConverter.ToUInt16(serializedData, MessageIdOffset);
        uint dataLength = BitConverter.ToUInt32(serializedData, DataLengthOffset);
        // The sum is computed as a long, so a huge length can't wrap. If the stated length doesn't
        // fit, the payload is skipped without error: a 25-byte buffer stating 10 needs 30 bytes
        // and leaves Data null.
        if (dataLength > 0 && serializedData.Length >= (DataOffset + dataLength))
        {
            data.Data = new byte[dataLength];
            Array.Copy(serializedData, DataOffset, data.Data, 0, dataLength);
        }

        return data;
    }

    public byte[] Serialize()
    {
        // The size is header plus payload: a 5-byte payload gives 25 bytes, and a null payload
        // gives 20 bytes with length 0.
        byte[] binaryData = new byte[(Data?.Length ?? 0) + DataOffset];

        BitConverter.GetBytes(Timestamp.Ticks).CopyTo(binaryData, DateTimeOffset);
        BitConverter.GetBytes((Int32)Severity).CopyTo(binaryData, SeverityOffset);
        BitConverter.GetBytes(ComponentId).CopyTo(binaryData, ComponentIdOffset);
        BitConverter.GetBytes(MessageId).CopyTo(binaryData, MessageIdOffset);
        // The length is written as 4 bytes from an int, and Deserialize reads it back as a UInt32.
        BitConverter.GetBytes(Data?.Length ?? 0).CopyTo(binaryData, DataLengthOffset);
        Data?.CopyTo(binaryData, DataOffset);

        return binaryData;
    }

    public bool Equals(RawEventData? other)
    {
        // No == operator is declared here, so this check is reference equality.
        if (this == other)
        {
            return true;
        }
        if (other is null)
        {
            return false;
        }

        // A null payload and an empty one compare equal because both count as length 0.
        if ((Data?.Length ?? 0) != (other.Data?.Length ?? 0))
        {
            return false;
        }

        // The loop runs only when both lengths are equal and nonzero, so both arrays exist when
        // indexed.
        for (int count = 0; count < (Data?.Length ?? 0); count++)
        {
            if (Data![count] != other.Data![count])
            {
                return false;
            }
        }

        // DateTime equality compares ticks only, so timestamps that differ only in Kind still
        // match.
        return (Timestamp == other.Timestamp) &&
               (Severity == other.Severity) &&
               (ComponentId == other.ComponentId) && 
               (MessageId == other.MessageId);
    }

    /// <summary>
    /// Any object that isn't a RawEventData becomes null through as and compares unequal.
    /// </summary>
    public override bool Equals(object? obj) => Equals(obj as RawEventData);

    public override int GetHashCode()
    {
        unchecked
        {
            // Each field and payload byte is folded in with a multiply-add; unchecked lets the
            // products wrap instead of throwing.
            int hashCode = -1384037336;
            hashCode = hashCode * -1521134295 + Timestamp.GetHashCode();
            hashCode = hashCode * -1521134295 + Severity.GetHashCode();
            hashCode = hashCode * -1521134295 + ComponentId.GetHashCode();
            hashCode = hashCode * -1521134295 + MessageId.GetHashCode();
            // The payload is hashed by content, so equal records with separate payload arrays get
            // the same hash code, and a null payload hashes like an empty one.
            foreach (byte b in Data ?? Array.Empty<byte>())
            {
                hashCode = hashCode * -1521134295 + b;
            }
            return hashCode;
        }
    }
}
