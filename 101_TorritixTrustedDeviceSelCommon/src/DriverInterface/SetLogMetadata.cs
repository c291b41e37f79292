/*
 * Builds and parses the buffer that sets log metadata: a header of 32-bit words holding the record
 * and hash settings, the retention period and the signing key details, followed by the signing key
 * blob. The current layout opens with a layout signature and a content version; the legacy one has
 * a fixed version word and no retention field. In the current layout the key's length and offset
 * words come from KeyBlobLength and KeyBlobOffset, while the legacy one computes them from the key
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.Sel.Common.Cryptography;
using Torritix.TrustedDevice.Sel.Interfaces.Constants;

namespace Torritix.TrustedDevice.Sel.Common.DriverInterface
{
    public class SetLogMetadata : IDriverInterfaceObject
    {
        /// <summary>
        /// FromBytes parses the current layout only when the first word equals this value.
        /// </summary>
        private static uint layoutSignature = 4070004922u;

        private static int layoutSignatureOffset = 0;
        private static int contentVersionOffset = 4;
        private static int recordLengthOffset = 8;
        private static int hashAlgorithmOffset = 12;
        private static int hashLengthOffset = 16;
        private static int retentionPeriodInDaysOffset = 20;
        private static int signingKeyAlgorithmOffset = 24;
        private static int signingKeyLengthOffset = 28;
        private static int signingKeyOffsetOffset = 32;
        /// <summary>
        /// GetBytes always copies the key blob right after this 36-byte header.
        /// </summary>
        private static int ioctlStructSize = 36;

        /// <summary>
        /// Legacy header: 28 bytes, with a version word at offset 0 and no content-version or
        /// retention word.
        /// </summary>
        private static int legacyVersionOffset = 0;
        private static int legacyRecordLengthOffset = 4;
        private static int legacyHashAlgorithmOffset = 8;
        private static int legacyHashLengthOffset = 12;
        private static int legacySigningKeyAlgorithmOffset = 16;
        private static int legacySigningKeyLengthOffset = 20;
        private static int legacySigningKeyOffsetOffset = 24;
        private static int legacyIoctlStructSize = 28;

        private BcryptRsaKey _signingPublicKeyBlob;
        public uint ContentVersion { get; set; }
        public uint RecordLength { get; set; }
        public DtdselHash HashAlgorithm { get; set; }
        public uint HashLength { get; set; }
        public uint KeyBlobLength { get; set; }

        /// <summary>
        /// The setter stores the key's length in KeyBlobLength at the moment of assignment, or 0
        /// for null. If the key's content changes afterwards, it is not measured again.
        /// </summary>
        public BcryptRsaKey SigningPublicKeyBlob {
            get 
            {
                return _signingPublicKeyBlob;
            }
            set 
            {
                _signingPublicKeyBlob = value;
                KeyBlobLength = value != null ? (uint)value.GetBytesLength() : 0;
            }
        }

        public DtdselAlgorithm SigningKeyAlgorithm { get; set; }
        public uint RetentionPeriodInDays { get; set; }

        /// <summary>
        /// Written to the header as it stands; GetBytes still copies the key at offset 36 whatever
        /// value this holds.
        /// </summary>
        public uint KeyBlobOffset { get; set; } = (uint)ioctlStructSize;

        public SetLogMetadata()
            : base()
        {
        }

        /// <summary>
        /// Needs a non-null SigningPublicKeyBlob. Example: a 100-byte key gives a 136-byte buffer
        /// with the key at 36, KeyBlobOffset in the offset word and KeyBlobLength in the length
        /// word.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] signInfoBuffer = new byte[ioctlStructSize + SigningPublicKeyBlob.GetBytesLength()];

            BitConverter.GetBytes(layoutSignature).CopyTo(signInfoBuffer, layoutSignatureOffset);
            BitConverter.GetBytes(ContentVersion).CopyTo(signInfoBuffer, contentVersionOffset);
            BitConverter.GetBytes(RecordLength).CopyTo(signInfoBuffer, recordLengthOffset);
            BitConverter.GetBytes((uint)HashAlgorithm).CopyTo(signInfoBuffer, hashAlgorithmOffset);
            BitConverter.GetBytes(HashLength).CopyTo(signInfoBuffer, hashLengthOffset);
            BitConverter.GetBytes(RetentionPeriodInDays).CopyTo(signInfoBuffer, retentionPeriodInDaysOffset);
            BitConverter.GetBytes((uint)SigningKeyAlgorithm).CopyTo(signInfoBuffer, signingKeyAlgorithmOffset);
            BitConverter.GetBytes(KeyBlobLength).CopyTo(signInfoBuffer, signingKeyLengthOffset);
            BitConverter.GetBytes(KeyBlobOffset).CopyTo(signInfoBuffer, signingKeyOffsetOffset);

            SigningPublicKeyBlob.GetBytes().CopyTo(signInfoBuffer, ioctlStructSize);

            return signInfoBuffer;
        }

        /// <summary>
        /// Null input, fewer than four bytes or a different first word return a default object,
        /// with no exception thrown.
        /// </summary>
        public static SetLogMetadata FromBytes(byte[] bytes)
        {
            SetLogMetadata result;

            if (bytes != null && bytes.Length >= 4 && BitConverter.ToUInt32(bytes, 0) == layoutSignature)
            {
                result = ParseVersion1Layout(bytes);
            }
            else
            {
                result = new SetLogMetadata();
            }

            return result;
        }

        private static SetLogMetadata ParseVersion1Layout(byte[] bytes)
        {
            SetLogMetadata setLogMetadata = new SetLogMetadata();

            // Shorter input keeps all defaults, including a null key and a KeyBlobOffset of 36.
            if (bytes.Length >= ioctlStructSize)
            {
                setLogMetadata.ContentVersion = BitConverter.ToUInt32(bytes, contentVersionOffset);
                setLogMetadata.RecordLength = BitConverter.ToUInt32(bytes, recordLengthOffset);
                setLogMetadata.HashAlgorithm = (DtdselHash)BitConverter.ToUInt32(bytes, hashAlgorithmOffset);
                setLogMetadata.HashLength = BitConverter.ToUInt32(bytes, hashLengthOffset);
                setLogMetadata.RetentionPeriodInDays = BitConverter.ToUInt32(bytes, retentionPeriodInDaysOffset);
                setLogMetadata.SigningKeyAlgorithm = (DtdselAlgorithm)BitConverter.ToUInt32(bytes, signingKeyAlgorithmOffset);

                uint sigOffset = BitConverter.ToUInt32(bytes, signingKeyOffsetOffset);
                uint sigLength = BitConverter.ToUInt32(bytes, signingKeyLengthOffset);

                // Compared in long arithmetic, so the subtraction cannot wrap. A key that would
                // pass the end of bytes is skipped and stays null.
                if (sigOffset <= bytes.Length && sigLength <= bytes.Length - sigOffset)
                {
                    setLogMetadata.SigningPublicKeyBlob = new BcryptRsaKey();
                    setLogMetadata.SigningPublicKeyBlob.SetBlob(bytes, (int)sigOffset, (int)sigLength);
                }
            }

            return setLogMetadata;
        }

        /// <summary>
        /// Legacy form: the version word is always 1, and ContentVersion and RetentionPeriodInDays
        /// are not written. The key length and offset are computed here and are not taken from
        /// KeyBlobLength and KeyBlobOffset. Needs a non-null key.
        /// </summary>
        public byte[] GetLegacyBytes()
        {
            byte[] signInfoBuffer = new byte[legacyIoctlStructSize + SigningPublicKeyBlob.GetBytesLength()];

            // Binios legacy structure
            // struct DTDSEL_SET_LOG_METADATA
            // {
            //     DWORD stLayoutVersion;
            //     DWORD ulRecordLength;
            //     DWORD ulHashAlgorithm;
            //     DWORD ulHashLength;
            //     DWORD ulSigningKeyAlgorithm;
            //     DWORD ulSigningKeyLength;
            //     DWORD ulSigningKeyOffset;
            // };
            BitConverter.GetBytes((uint)1).CopyTo(signInfoBuffer, legacyVersionOffset);
            BitConverter.GetBytes(RecordLength).CopyTo(signInfoBuffer, legacyRecordLengthOffset);
            BitConverter.GetBytes((uint)HashAlgorithm).CopyTo(signInfoBuffer, legacyHashAlgorithmOffset);
            BitConverter.GetBytes(HashLength).CopyTo(signInfoBuffer, legacyHashLengthOffset);
            BitConverter.GetBytes((uint)SigningKeyAlgorithm).CopyTo(signInfoBuffer, legacySigningKeyAlgorithmOffset);
            BitConverter.GetBytes((uint)SigningPublicKeyBlob.GetBytesLength()).CopyTo(signInfoBuffer, legacySigningKeyLengthOffset);
            BitConverter.GetBytes(legacyIoctlStructSize).CopyTo(signInfoBuffer, legacySigningKeyOffsetOffset);

            SigningPublicKeyBlob.GetBytes().CopyTo(signInfoBuffer, legacyIoctlStructSize);

            return signInfoBuffer;
        }

        /// <summary>
        /// Matches the size GetBytes allocates and, like GetBytes, throws a NullReferenceException
        /// when there is no key.
        /// </summary>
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
