/*
 * Encodes and decodes one log file's record length and its current and initial hashes. The form is
 * a 16-byte header of 32-bit words followed by both hashes. The header holds the record length,
 * one hash length shared by both hashes, and the offset of each hash from the start of the entry.
 */
using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace Torritix.TrustedDevice.Sel.Common.DriverInterface
{
    public class LogFileInfo : IDriverInterfaceObject
    {
        /// <summary>
        /// Header word positions: record length at 0, hash length at 4, current-hash offset at 8
        /// and initial-hash offset at 12.
        /// </summary>
        private static int recordLengthOffset = 0;
        private static int hashLengthOffsetOffset = 4;
        private static int currentHashOffsetOffset = 8;
        private static int initialiHashOffsetOffset = 12;
        private static int ioctlStructSize = 16;

        private byte[] _currentHash = null;
        private byte[] _intialHash = null;
        private uint _recordLength = 0;

        public byte[] CurrentHash { get { return _currentHash; } }
        public byte[] InitialHash { get { return _intialHash; } }
        public uint RecordLength { get { return _recordLength; } }

        public LogFileInfo()
            :base()
        {
        }

        public LogFileInfo(uint recordLength, byte[] currentHash, byte[] initialHash)
            :base()
        {
            this._recordLength = recordLength;
            this._currentHash = currentHash;
            this._intialHash = initialHash;
        }

        /// <summary>
        /// Reads the header from the start of data. Both hashes take the length stored at offset 4,
        /// and a hash whose offset plus length would pass the end of data is left null. Data
        /// shorter than 16 bytes makes BitConverter throw.
        /// </summary>
        public static LogFileInfo FromBytes(byte[] data, int offset, int length)
        {
            LogFileInfo logFileInfo = new LogFileInfo();
            logFileInfo._recordLength = BitConverter.ToUInt32(data, recordLengthOffset);

            uint hashLengthOffset = BitConverter.ToUInt32(data, hashLengthOffsetOffset);
            uint currentHashOffset = BitConverter.ToUInt32(data, currentHashOffsetOffset);
            uint intialHashOffset = BitConverter.ToUInt32(data, initialiHashOffsetOffset);


            // The uint values are compared with data.Length in long arithmetic, so the subtraction
            // cannot wrap.
            if (currentHashOffset <= data.Length && hashLengthOffset <= data.Length - currentHashOffset)
            {
                logFileInfo._currentHash = new byte[hashLengthOffset];
                Array.Copy(data, currentHashOffset, logFileInfo._currentHash, 0, hashLengthOffset);
            }

            if (intialHashOffset <= data.Length && hashLengthOffset <= data.Length - intialHashOffset)
            {
                logFileInfo._intialHash = new byte[hashLengthOffset];
                Array.Copy(data, intialHashOffset, logFileInfo._intialHash, 0, hashLengthOffset);
            }
            return logFileInfo;
        }

        public static LogFileInfo FromBytes(byte[] data)
        {
            return LogFileInfo.FromBytes(data, 0, data.Length);
        }

        /// <summary>
        /// Writes only the current hash's length, so reading the entry back assumes both hashes
        /// share that length. Example: two 20-byte hashes give a 56-byte entry, with the current
        /// hash at 16 and the initial hash at 36. Both hashes must be non-null.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] numArray = new byte[ioctlStructSize + CurrentHash.Length + InitialHash.Length];

            BitConverter.GetBytes(_recordLength).CopyTo(numArray, recordLengthOffset);
            BitConverter.GetBytes(_currentHash.Length).CopyTo(numArray, hashLengthOffsetOffset);
            BitConverter.GetBytes(ioctlStructSize).CopyTo(numArray, currentHashOffsetOffset);
            uint offset = (uint)(ioctlStructSize + _currentHash.Length);
            BitConverter.GetBytes(offset).CopyTo(numArray, initialiHashOffsetOffset);
            _currentHash.CopyTo(numArray, ioctlStructSize);
            _intialHash.CopyTo(numArray, ioctlStructSize + _currentHash.Length);

            return numArray;
        }

        public int GetBytesLength() { return ioctlStructSize + CurrentHash.Length + InitialHash.Length; }
    };
}
