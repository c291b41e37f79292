/*
 * Builds and parses the buffer that carries log metadata: a fixed header of 32-bit words, then the
 * signing key blob, then a packed run of log-file entries that MetadataLogFileInfo writes and
 * reads. Two layouts exist. The current one starts with a layout signature and has a retention
 * period; the legacy one has neither. GetBytes and GetLegacyBytes lay the fields out from the
 * properties, while FromBytes and FromLegacyBytes rebuild an object and pass the entry region to
 * ProcessLogFileInfo. The header stores absolute offsets into the whole buffer for the key, the
 * entry region and the current entry, and the readers check each offset against the valid length
 * before using it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torritix.TrustedDevice.Sel.Common.Cryptography;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces.Constants;

namespace Torritix.TrustedDevice.Sel.Common.DriverInterface
{
    public class GetLogMetadata : IDriverInterfaceObject
    {
        /// <summary>
        /// FromBytes parses the current layout only when the first word equals this value; any
        /// other leading word yields a default object.
        /// </summary>
        private static uint layoutSignature = 3630824846u;

        /// <summary>
        /// Byte positions of the 32-bit header words in the current layout, written and read in
        /// host byte order through BitConverter. The key blob starts right after the 48-byte
        /// header.
        /// </summary>
        private static int layoutSignatureOffset = 0;
        private static int contentVersionOffset = 4;
        private static int recordLengthOffset = 8;
        private static int signingKeyAlgorithmOffset = 12;
        private static int hashAlgorithmOffset = 16;
        private static int hashLengthOffset = 20;
        private static int retentionPeriodInDaysOffset = 24;
        private static int fileInfoOffsetOffset = 28;
        private static int fileInfoLengthOffset = 32;
        private static int ioctlCurrentFileInfoOffset = 36;
        private static int signingKeyLengthOffset = 40;
        private static int signingKeyOffsetOffset = 44;
        private static int ioctlStructSize = 48;

        /// <summary>
        /// The legacy header has no signature or retention word, so it is 40 bytes long and each of
        /// its offsets is four or eight bytes lower than the matching current one.
        /// </summary>
        private static int legacyContentVersionOffset = 0;
        private static int legacyRecordLengthOffset = 4;
        private static int legacySigningKeyAlgorithmOffset = 8;
        private static int legacyHashAlgorithmOffset = 12;
        private static int legacyHashLengthOffset = 16;
        private static int legacyFileInfoOffsetOffset = 20;
        private static int legacyFileInfoLengthOffset = 24;
        private static int legacyIoctlCurrentFileInfoOffset = 28;
        private static int legacySigningKeyLengthOffset = 32;
        private static int legacySigningKeyOffsetOffset = 36;
        private static int legacyIoctlStructSize = 40;

        public uint ContentVersion { get; set; }
        public uint RecordLength { get; set; }
        public DtdselHash HashAlgorithm { get; set; }
        public uint HashLength { get; set; }
        public BcryptRsaKey SigningPublicKeyBlob { get; set; } 
        public DtdselAlgorithm SigningKeyAlgorithm { get; set; }
        /// <summary>
        /// The constructor creates this list empty, and the parsers append one entry per parsed
        /// item, in buffer order.
        /// </summary>
        public List<MetadataLogFileInfo> LogFiles { get; set; }
        /// <summary>
        /// On write this entry is matched against LogFiles by name. On read it is set to the
        /// LogFiles entry whose offset equals the header's current-entry word, or it stays null.
        /// </summary>
        public MetadataLogFileInfo CurrentLogFile { get; set; }
        public uint RetentionPeriodInDays { get; set; }


        public GetLogMetadata()
            : base()
        {
            LogFiles = new List<MetadataLogFileInfo>();
        }

        /// <summary>
        /// Example: a 100-byte key and entries of 60 and 70 bytes give a 278-byte buffer. The key
        /// sits at 48 and the entry region at 148 with length 130, so the entries land at 148 and
        /// 208; if the second is current, the current-entry word holds 208. Needs a non-null
        /// SigningPublicKeyBlob and entries whose hashes are set, because their lengths are read
        /// unconditionally.
        /// </summary>
        public byte[] GetBytes()
        {
            // The entry region's size must be known before the single allocation of the whole
            // buffer.
            int logFileLength = 0;
            foreach (var logFile in LogFiles)
            {
                logFileLength += logFile.GetBytesLength();
            }

            byte[] numArray = new byte[ioctlStructSize + SigningPublicKeyBlob.GetBytesLength() + logFileLength];

            BitConverter.GetBytes(layoutSignature).CopyTo(numArray, layoutSignatureOffset);
            BitConverter.GetBytes(ContentVersion).CopyTo(numArray, contentVersionOffset);
            BitConverter.GetBytes(RecordLength).CopyTo(numArray, recordLengthOffset);
            BitConverter.GetBytes((uint)HashAlgorithm).CopyTo(numArray, hashAlgorithmOffset);
            BitConverter.GetBytes(HashLength).CopyTo(numArray, hashLengthOffset);
            BitConverter.GetBytes(RetentionPeriodInDays).CopyTo(numArray, retentionPeriodInDaysOffset);
            BitConverter.GetBytes((uint)SigningKeyAlgorithm).CopyTo(numArray, signingKeyAlgorithmOffset);
            BitConverter.GetBytes((uint)SigningPublicKeyBlob.GetBytesLength()).CopyTo(numArray, signingKeyLengthOffset);
            // The key offset word equals the header size because the key is copied directly after
            // the header.
            BitConverter.GetBytes(ioctlStructSize).CopyTo(numArray, signingKeyOffsetOffset);
            SigningPublicKeyBlob.GetBytes().CopyTo(numArray, ioctlStructSize);
            int offset = ioctlStructSize + SigningPublicKeyBlob.GetBytesLength();

            // Entries start right after the key, and offset then advances through the region as
            // each entry is copied.
            BitConverter.GetBytes((uint)offset).CopyTo(numArray, fileInfoOffsetOffset);
            BitConverter.GetBytes((uint)logFileLength).CopyTo(numArray, fileInfoLengthOffset);

            var index = 0;
            // With no CurrentLogFile the name is null, no entry matches and the current-entry word
            // stays 0. Zero can mean none because the header itself occupies offset 0.
            var currentFile = CurrentLogFile?.FileInfoFilename;
            foreach (var logFile in LogFiles)
            {
                byte[] logFileBytes = logFile.GetBytes();

                logFileBytes.CopyTo(numArray, offset);

                // Names are compared after FileInfoFilename strips a .dlug suffix, ignoring case,
                // so several entries can match; the last match wins.
                if((currentFile != null && logFile.FileInfoFilename.Equals(currentFile, StringComparison.OrdinalIgnoreCase)))
                {
                    index = offset;
                }

                offset += logFileBytes.Length;
            }

            BitConverter.GetBytes((uint)index).CopyTo(numArray, ioctlCurrentFileInfoOffset);


            return numArray;
        }

        /// <summary>
        /// dataLength is the count of valid bytes and is assumed not to exceed bytes.Length, since
        /// the offsets read later are checked only against it. Null input, fewer than four bytes or
        /// a different signature return a default object with an empty LogFiles list and a null
        /// key, with no exception thrown.
        /// </summary>
        public static GetLogMetadata FromBytes(byte[] bytes, int dataLength)
        {
            GetLogMetadata result;

            if ((bytes != null) &&
                (dataLength >= 4) &&
                (BitConverter.ToUInt32(bytes, 0) == layoutSignature))
            {
                result = ParseVersion1Layout(bytes, dataLength);
            }
            else
            {
                result = new GetLogMetadata();
            }

            return result;
        }

        private static GetLogMetadata ParseVersion1Layout(byte[] bytes, int dataLength)
        {
            GetLogMetadata l = new GetLogMetadata();

            // A buffer with the right signature but shorter than the 48-byte header comes back
            // with default values.
            if (dataLength >= ioctlStructSize)
            {
                l.ContentVersion = BitConverter.ToUInt32(bytes, contentVersionOffset);
                l.RecordLength = BitConverter.ToUInt32(bytes, recordLengthOffset);
                l.HashAlgorithm = (DtdselHash)BitConverter.ToUInt32(bytes, hashAlgorithmOffset);
                l.HashLength = BitConverter.ToUInt32(bytes, hashLengthOffset);
                l.RetentionPeriodInDays = BitConverter.ToUInt32(bytes, retentionPeriodInDaysOffset);
                l.SigningKeyAlgorithm = (DtdselAlgorithm)BitConverter.ToUInt32(bytes, signingKeyAlgorithmOffset);
                uint sigOffset = BitConverter.ToUInt32(bytes, signingKeyOffsetOffset);
                uint sigLength = BitConverter.ToUInt32(bytes, signingKeyLengthOffset);
                // The uint and int operands are compared in long arithmetic, so dataLength -
                // sigOffset cannot wrap. A key that would run past the valid data is skipped, and
                // SigningPublicKeyBlob stays null.
                if (sigOffset <= dataLength && sigLength <= dataLength - sigOffset)
                {
                    l.SigningPublicKeyBlob = new BcryptRsaKey();
                    l.SigningPublicKeyBlob.SetBlob(bytes, (int)sigOffset, (int)sigLength);
                }

                uint offset = BitConverter.ToUInt32(bytes, fileInfoOffsetOffset);
                uint length = BitConverter.ToUInt32(bytes, fileInfoLengthOffset);
                uint currentLogFile = BitConverter.ToUInt32(bytes, ioctlCurrentFileInfoOffset);

                ProcessLogFileInfo(l, offset, length, currentLogFile, bytes, dataLength);
            }

            return l;
        }

        /// <summary>
        /// Walks the entry region from offset, which is absolute within bytes, parsing one
        /// MetadataLogFileInfo at a time. currentLogFile is the absolute offset of the current
        /// entry as the header records it. Both the current and the legacy parser call this.
        /// </summary>
        public static void ProcessLogFileInfo(GetLogMetadata l, uint offset, uint length, uint currentLogFile, byte[] bytes, int dataLength)
        {
            // A region that does not fit inside dataLength is ignored entirely, which leaves
            // LogFiles and CurrentLogFile unchanged.
            if (l != null && bytes != null && offset <= dataLength && length <= dataLength - offset)
            {
                uint curOffset = offset;
                // Cleared first, so the result is null when no entry offset matches the
                // current-entry word.
                l.CurrentLogFile = null;
                while (curOffset < offset + length)
                {
                    // Each pass copies from the cursor to the end of the region, so the entry's
                    // own offsets, which are relative to its start, index this copy directly.
                    // Example: a region at 148 of length 130 with the cursor at 208 copies 70
                    // bytes.
                    byte[] logFileBytes = new byte[offset + length - curOffset];

                    Array.Copy(bytes, curOffset, logFileBytes, 0, logFileBytes.Length);
                    // Cast the received buffer into the appropriate structured data type.
                    MetadataLogFileInfo logFile = MetadataLogFileInfo.FromBytes(logFileBytes, l.HashLength);
                    // FromBytes returns null when fewer than 16 bytes remain, which ends the walk
                    // on a truncated tail.
                    if (logFile == null)
                    {
                        break;
                    }
                    l.LogFiles.Add(logFile);
                    if (curOffset == currentLogFile)
                    {
                        l.CurrentLogFile = logFile;
                    }
                    // The cursor moves by the re-encoded size of the parsed entry, not by any
                    // stored length, so entries must be packed back to back as GetBytes writes
                    // them.
                    curOffset += (uint)logFile.GetBytesLength();
                }
            }
        }

        /// <summary>
        /// Writes the 40-byte legacy header. The version word is always 1, there is no retention or
        /// signature word, and the current-entry word is always 0, so the current entry is not
        /// conveyed. Same preconditions as GetBytes.
        /// </summary>
        public byte[] GetLegacyBytes()
        {
            int logFileLength = 0;
            foreach (var logFile in LogFiles)
            {
                logFileLength += logFile.GetBytesLength();
            }

            byte[] numArray = new byte[legacyIoctlStructSize + SigningPublicKeyBlob.GetBytesLength() + logFileLength];

            // Binios legacy structure
            // struct DTDSEL_GET_LOG_METADATA
            // {
            //     DWORD stLayoutVersion;
            //     DWORD ulRecordLength;
            //     DWORD ulSigningKeyAlgorithm;
            //     DWORD ulHashAlgorithm;
            //     DWORD ulHashLength;
            //     DWORD ulFileInfoOffset;
            //     DWORD ulFileInfoLength;
            //     DWORD ulCurrentFileInfo;
            //     DWORD ulSigningKeyLength;
            //     DWORD ulSigningKeyOffset;
            // };

            BitConverter.GetBytes((uint)1).CopyTo(numArray, legacyContentVersionOffset);
            BitConverter.GetBytes(RecordLength).CopyTo(numArray, legacyRecordLengthOffset);
            BitConverter.GetBytes((uint)SigningKeyAlgorithm).CopyTo(numArray, legacySigningKeyAlgorithmOffset);
            BitConverter.GetBytes((uint)HashAlgorithm).CopyTo(numArray, legacyHashAlgorithmOffset);
            BitConverter.GetBytes(HashLength).CopyTo(numArray, legacyHashLengthOffset);

            int offset = legacyIoctlStructSize + SigningPublicKeyBlob.GetBytesLength();

            BitConverter.GetBytes((uint)offset).CopyTo(numArray, legacyFileInfoOffsetOffset);
            BitConverter.GetBytes((uint)logFileLength).CopyTo(numArray, legacyFileInfoLengthOffset);
            BitConverter.GetBytes((uint)0).CopyTo(numArray, legacyIoctlCurrentFileInfoOffset);
            BitConverter.GetBytes((uint)SigningPublicKeyBlob.GetBytesLength()).CopyTo(numArray, legacySigningKeyLengthOffset);
            BitConverter.GetBytes(legacyIoctlStructSize).CopyTo(numArray, legacySigningKeyOffsetOffset);
            SigningPublicKeyBlob.GetBytes().CopyTo(numArray, legacyIoctlStructSize);

            foreach (var logFile in LogFiles)
            {
                byte[] logFileBytes = logFile.GetBytes();

                logFileBytes.CopyTo(numArray, offset);
                offset += logFileBytes.Length;
            }

            return numArray;
        }

        /// <summary>
        /// Uses the whole array length as the valid length. The layout-version word at offset 0
        /// goes into ContentVersion, and RetentionPeriodInDays keeps its default because this
        /// layout has no such field. Arrays shorter than 40 bytes return a default object.
        /// </summary>
        public static GetLogMetadata FromLegacyBytes(byte[] bytes)
        {
            GetLogMetadata l = new GetLogMetadata();

            if (bytes != null && bytes.Length >= legacyIoctlStructSize)
            {
                l.ContentVersion = BitConverter.ToUInt32(bytes, legacyContentVersionOffset);
                l.RecordLength = BitConverter.ToUInt32(bytes, legacyRecordLengthOffset);
                l.HashAlgorithm = (DtdselHash)BitConverter.ToUInt32(bytes, legacyHashAlgorithmOffset);
                l.HashLength = BitConverter.ToUInt32(bytes, legacyHashLengthOffset);
                l.SigningKeyAlgorithm = (DtdselAlgorithm)BitConverter.ToUInt32(bytes, legacySigningKeyAlgorithmOffset);

                uint sigOffset = BitConverter.ToUInt32(bytes, legacySigningKeyOffsetOffset);
                uint sigLength = BitConverter.ToUInt32(bytes, legacySigningKeyLengthOffset);
                if (sigOffset <= bytes.Length && sigLength <= bytes.Length - sigOffset)
                {
                    l.SigningPublicKeyBlob = new BcryptRsaKey();
                    l.SigningPublicKeyBlob.SetBlob(bytes, (int)sigOffset, (int)sigLength);
                }



                uint offset = BitConverter.ToUInt32(bytes, legacyFileInfoOffsetOffset);
                uint length = BitConverter.ToUInt32(bytes, legacyFileInfoLengthOffset);
                uint currentLogFile = BitConverter.ToUInt32(bytes, legacyIoctlCurrentFileInfoOffset);

                ProcessLogFileInfo(l, offset, length, currentLogFile, bytes, bytes.Length);
            }

            return l;
        }

        public int GetBytesLength()
        {
            return ioctlStructSize + SigningPublicKeyBlob.GetBytesLength();
        }

        public int GetLegacyBytesLength()
        {
            return legacyIoctlStructSize + SigningPublicKeyBlob.GetBytesLength();
        }
    }
}
