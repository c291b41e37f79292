using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Torritix.TrustedDevice.Sel.Common.Utils;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// One log file of a secure log: fixed-length records appended through the driver's append IOCTL and read
    /// back from the start. Enumerating it gives the raw events of its records, unverified (SecureLog checks
    /// the signatures).
    /// </summary>
    public class LogFile : ControlledFile, ILogFile
    {
        /// <summary>
        /// IOCTL that appends a record to a log file.
        /// </summary>
        public const uint AppendRecordIoctl = 0x8079A1A7u;

        private readonly IRegistryAccessor _accessor;
        private int _readOffset;

        public LogFile(string path, int recordLength, IRegistryAccessor accessor)
        {
            Name = path;
            LogName = Path.GetFileNameWithoutExtension(path);
            RecordLength = recordLength;
            _accessor = accessor;
            Filename = path;
            Mode = FileMode.OpenOrCreate;
            Access = FileAccess.ReadWrite;
        }

        public string LogName { get; set; }

        public string Name { get; set; }

        public int RecordLength { get; set; }

        public long CurrentEof => IsOpen() ? GetStream().Length : 0;

        public byte[] CurrentHash { get; internal set; }

        public byte[] InitialHash { get; internal set; }

        public override bool Open(string logName, FileMode mode, FileAccess access)
        {
            return FileOpen(logName, mode, access, FileShare.ReadWrite, _accessor);
        }

        public void WriteEvent(byte[] data)
        {
            FileIoctl(AppendRecordIoctl, data, null, 0, data.Length, 0, 0);
        }

        public void SetReadOffset(int offset = 0)
        {
            _readOffset = offset;
        }

        public int GetReadOffset() => _readOffset;

        /// <summary>
        /// The record at the read offset (null at the end of the file), then moves the offset past it.
        /// </summary>
        public byte[] ReadEvent()
        {
            if (CurrentEof - _readOffset < RecordLength)
            {
                return null;
            }

            var record = new byte[RecordLength];
            FileSeek(_readOffset, SeekOrigin.Begin);
            int read = 0;
            while (read < RecordLength)
            {
                int n = FileRead(record, read, RecordLength - read);
                if (n <= 0)
                {
                    return null;
                }

                read += n;
            }

            _readOffset += RecordLength;
            return record;
        }

        public void Refresh()
        {
            if (IsOpen())
            {
                Close();
                Open();
            }
        }

        public bool Exists() => FileExists(Name, _accessor);

        public long Length() => IsOpen() ? CurrentEof : RegistryFileStream.GetLength(Name, _accessor);

        /// <summary>
        /// Records older than the retention period are removed by rolling over: the secure log checks the age
        /// of its files when it writes.
        /// </summary>
        public void EvaluateRetentionPeriod()
        {
        }

        public IEnumerator<RawEventData> GetEnumerator()
        {
            SetReadOffset();
            byte[] record;
            while ((record = ReadEvent()) != null)
            {
                var raw = SecureLog.ReadPayload(record);
                if (raw != null)
                {
                    yield return raw;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
