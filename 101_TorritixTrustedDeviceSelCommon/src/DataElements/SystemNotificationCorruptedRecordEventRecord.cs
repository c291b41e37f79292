/*
 * Records a corrupted record and keeps both of its values in the inherited Data byte array, not in
 * fields. Data holds the position as an 8-byte long at index 0, then a 4-byte name length at index
 * 8, then that many bytes of UTF-16 file name from index 12. Both properties read and write these
 * bytes in place and grow Data when needed, so they can be set in either order.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Common.DataElements;

[EventRecord(
    "{00000000-0000-0000-0000-000000000000}",
    (ushort)SystemNotificationEventRecordComponentId.System,
    (ushort)SystemNotificationEventRecordSystemMessageId.CorruptedRecordDetected)]
public class SystemNotificationCorruptedRecordEventRecord : SecureEventRecord
{
    /// <summary>
    /// 12 bytes: the long position plus the int length prefix, which is also the index where the
    /// name bytes begin.
    /// </summary>
    private readonly int MinDataLength = Marshal.SizeOf(typeof(long)) + Marshal.SizeOf(typeof(int));

    private readonly int StringLengthOffset = Marshal.SizeOf(typeof(long));

    public SystemNotificationCorruptedRecordEventRecord()
    {
    }

    public SystemNotificationCorruptedRecordEventRecord(string fileName, long offset) :
        base(
            (ushort)SystemNotificationEventRecordSystemMessageId.CorruptedRecordDetected,
            EventSeverity.Information,
            DateTime.Now)
    {
        Offset = offset;
        // Keeps only the bare name, e.g. "/logs/sel.bin" becomes "sel".
        FileName = fileName != null ? System.IO.Path.GetFileNameWithoutExtension(fileName) : null;
    }

    public string FileName
    {
        get
        {
            // A missing or short buffer is replaced by 12 zero bytes, so even a read can change
            // Data and drop shorter existing content.
            if (Data == null)
            {
                Data = new byte[MinDataLength];
            }

            if (Data.Length < MinDataLength)
            {
                Data = new byte[MinDataLength];
            }

            var size = BitConverter.ToInt32(Data, StringLengthOffset);
            // A stored length larger than the bytes present yields null; a length of 0, which is
            // also what a null name writes, yields an empty string. E.g. "abc" takes 6 bytes, so
            // Data must be at least 18 long.
            if (Data.Length < size + MinDataLength)
            {
                return null;
            }

            return size > 0 ? Encoding.Unicode.GetString(Data, MinDataLength, size) : string.Empty;
        }
        set
        {
            var sBytes = value != null ? Encoding.Unicode.GetBytes(value) : null;

            if (Data == null)
            {
                Data = new byte[MinDataLength + (sBytes != null ? sBytes.Length : 0)];
            }

            if (Data.Length < MinDataLength + (sBytes != null ? sBytes.Length : 0))
            {
                var newData = new byte[MinDataLength + (sBytes != null ? sBytes.Length : 0)];
                // Only the 8 position bytes are carried over, because the length and name are
                // written next; a shorter name keeps the old buffer and its stale tail, which the
                // stored length excludes.
                Array.Copy(Data, 0, newData, 0, StringLengthOffset);
                Data = newData;
            }

            BitConverter.GetBytes(sBytes != null ? sBytes.Length : 0).CopyTo(Data, StringLengthOffset);

            if ((sBytes != null ? sBytes.Length : 0) > 0)
            {
                sBytes?.CopyTo(Data, MinDataLength);
            }
        }
    }


    public long Offset
    {
        get
        {
            if (Data == null)
            {
                Data = new byte[MinDataLength];
            }

            if (Data.Length < MinDataLength)
            {
                Data = new byte[MinDataLength];
            }

            return BitConverter.ToInt64(Data, 0);
        }
        set
        {
            if (Data == null)
            {
                Data = new byte[Marshal.SizeOf(typeof(long)) + Marshal.SizeOf(typeof(int))];
            }

            if (Data.Length < Marshal.SizeOf(typeof(long)) + Marshal.SizeOf(typeof(int)))
            {
                Data = new byte[Marshal.SizeOf(typeof(long)) + Marshal.SizeOf(typeof(int))];
            }

            BitConverter.GetBytes(value).CopyTo(Data, 0);
        }
    }

    protected override string StringData()
    {
        return $"Corrupted record at {Offset} in {FileName}";
    }
}
