/*
 * Encodes and decodes one log-file entry of the metadata buffer. A 16-byte header of 32-bit words
 * gives the file name's byte length and offset and the offsets of the current and initial hashes,
 * followed by the UTF-16 name and the two hashes. All offsets are relative to the start of the
 * entry, which lets GetLogMetadata copy each entry anywhere in its region. FileInfoFilename gives
 * the name without a .dlug suffix, and GetLogMetadata compares that value when it marks the
 * current entry.
 */
using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;

namespace Torritix.TrustedDevice.Sel.Common.DriverInterface
{
    public class MetadataLogFileInfo : IDriverInterfaceObject, IMetadataLogFileInfo
    {
        private static int filenameLengthOffset = 0;
        private static int filenameOffsetOffset = 4;
        private static int currentHashOffsetOffset = 8;
        private static int initialHashOffsetOffset = 12;
        private static int ioctlStructSize = 16;

        private byte[] _currentHash = null;
        private byte[] _intialHash = null;

        private string _filename = "";

        /// <summary>
        /// Strips a trailing .dlug in any case, but only when the name is longer than the suffix:
        /// "app.DLUG" gives "app", while ".dlug" alone comes back unchanged.
        /// </summary>
        public string FileInfoFilename
        {
            get
            {
                if ((_filename.Length > ".dlug".Length) && _filename.Substring(_filename.Length - ".dlug".Length).Equals(".dlug", StringComparison.OrdinalIgnoreCase))
                {
                    return _filename.Substring(0, _filename.Length - ".dlug".Length);
                }
                return _filename;
            }
        }

        public byte[] CurrentHash { get { return _currentHash; } }
        public byte[] InitialHash { get { return _intialHash; } }

        public MetadataLogFileInfo()
            :base()
        {
        }

        public MetadataLogFileInfo(string fileName, byte[] currentHash, byte[] initialHash)
            : base()
        {
            this._filename = fileName;
            this._currentHash = currentHash;
            this._intialHash = initialHash;
        }

        /// <summary>
        /// Example: the name "a.log" is 10 bytes in UTF-16. With two 32-byte hashes the name sits
        /// at 16, the current hash at 26 and the initial hash at 58, for 90 bytes in all. Both
        /// hashes must be non-null.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] fileNameBytes = Encoding.Unicode.GetBytes(_filename);

            byte[] logFileInfoBytes = new byte[ioctlStructSize + fileNameBytes.Length + CurrentHash.Length + InitialHash.Length];

            BitConverter.GetBytes((uint)fileNameBytes.Length).CopyTo(logFileInfoBytes, filenameLengthOffset);
            BitConverter.GetBytes(ioctlStructSize).CopyTo(logFileInfoBytes, filenameOffsetOffset);
            BitConverter.GetBytes((uint)(ioctlStructSize + fileNameBytes.Length)).CopyTo(logFileInfoBytes, currentHashOffsetOffset);
            BitConverter.GetBytes((uint)(ioctlStructSize + fileNameBytes.Length + _currentHash.Length)).CopyTo(logFileInfoBytes, initialHashOffsetOffset);
            fileNameBytes.CopyTo(logFileInfoBytes, ioctlStructSize);
            _currentHash.CopyTo(logFileInfoBytes, ioctlStructSize + fileNameBytes.Length);
            _intialHash.CopyTo(logFileInfoBytes, ioctlStructSize + fileNameBytes.Length + _currentHash.Length);

            return logFileInfoBytes;
        }

        /// <summary>
        /// Returns null when data is shorter than the header. The current hash's length is the gap
        /// between the two hash offsets, while the initial hash's length comes from hashLength,
        /// which GetLogMetadata passes from its HashLength header word. A part that would run past
        /// data keeps its default.
        /// </summary>
        public static MetadataLogFileInfo FromBytes(byte[] data, uint hashLength)
        {
            MetadataLogFileInfo metadataLogFileInfo = null;
            if (data.Length >= ioctlStructSize)
            {
                metadataLogFileInfo = new MetadataLogFileInfo();

                uint filenameOffset = BitConverter.ToUInt32(data, filenameOffsetOffset);
                uint filenameLength = BitConverter.ToUInt32(data, filenameLengthOffset);
                uint currentHashOffset = BitConverter.ToUInt32(data, currentHashOffsetOffset);
                uint initialHashOffset = BitConverter.ToUInt32(data, initialHashOffsetOffset);
                uint hashAalgLength = initialHashOffset - currentHashOffset;

                // Compared in long arithmetic, so the subtraction cannot wrap.
                if (filenameOffset <= data.Length && filenameLength <= data.Length - filenameOffset)
                {
                    metadataLogFileInfo._filename = Encoding.Unicode.GetString(data, (int)filenameOffset, (int)filenameLength);
                }

                if (currentHashOffset <= data.Length && hashAalgLength <= data.Length - currentHashOffset)
                {
                    metadataLogFileInfo._currentHash = new byte[hashAalgLength];
                    Array.Copy(data, currentHashOffset, metadataLogFileInfo._currentHash, 0, hashAalgLength);
                }

                if (initialHashOffset <= data.Length && hashLength <= data.Length - initialHashOffset)
                {
                    metadataLogFileInfo._intialHash = new byte[hashLength];
                    Array.Copy(data, initialHashOffset, metadataLogFileInfo._intialHash, 0, hashLength);
                }
            }

            return metadataLogFileInfo;
        }

        public override string ToString()
        {
            return this.FileInfoFilename;
        }

        /// <summary>
        /// Gives the size GetBytes produces, counting the name in UTF-16 bytes as GetBytes encodes
        /// it. GetLogMetadata steps from one parsed entry to the next by this value.
        /// </summary>
        public int GetBytesLength()
        {
            int fileNameUTF8length = Encoding.Unicode.GetByteCount(_filename);

            return ioctlStructSize + fileNameUTF8length + CurrentHash.Length + InitialHash.Length;
        }

    };
}
