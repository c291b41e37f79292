/*
 * Builds and parses the buffer that updates log metadata, in one of two forms chosen by whether a
 * signing key is set. Without a key it is a 12-byte header of signature, content version and
 * retention period. With a key the header grows to 24 bytes, adding the key algorithm, key length
 * and key offset, and the key blob follows. Each form has its own leading signature, and FromBytes
 * picks the parser from that word.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces.Constants;
using Torritix.TrustedDevice.Sel.Common.Cryptography;

namespace Torritix.TrustedDevice.Sel.Common.DriverInterface
{
    public class UpdateLogMetadata : IDriverInterfaceObject
    {
        /// <summary>
        /// These two leading values tell the keyless form apart from the keyed one, and FromBytes
        /// compares the first word against both.
        /// </summary>
        private static uint defaultKeyLayoutSignature = 174296498u;
        private static uint userKeyLayoutSignature = 3731973u;

        private static int layoutSignatureOffset = 0;
        private static int contentVersionOffset = 4;
        private static int retentionPeriodInDaysOffset = 8;
        private static int signingKeyAlgorithmOffset = 12;
        private static int signingKeyLengthOffset = 16;
        private static int signingKeyOffsetOffset = 20;
        /// <summary>
        /// The keyless form ends at 12 bytes, before the key-algorithm word. The keyed form uses
        /// all six words up to offset 20, hence 24 bytes.
        /// </summary>
        private static int ioctlStructSize = 12;
        private static int ioctlStructSize2 = 24;

        public uint ContentVersion { get; set; }
        public uint RetentionPeriodInDays { get; set; }
        public BcryptRsaKey SigningPublicKeyBlob { get; set; }
        public DtdselAlgorithm SigningKeyAlgorithm { get; set; }

        /// <summary>
        /// Example: a 100-byte key gives a 124-byte buffer, with 24 in the offset word and the key
        /// at 24. With no key the 12-byte form is written and SigningKeyAlgorithm is left out.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] signInfoBuffer;
            if (SigningPublicKeyBlob != null)
            {
                signInfoBuffer = new byte[ioctlStructSize2 + SigningPublicKeyBlob.GetBytesLength()];

                BitConverter.GetBytes(userKeyLayoutSignature).CopyTo(signInfoBuffer, layoutSignatureOffset);
                BitConverter.GetBytes(ContentVersion).CopyTo(signInfoBuffer, contentVersionOffset);
                BitConverter.GetBytes(RetentionPeriodInDays).CopyTo(signInfoBuffer, retentionPeriodInDaysOffset);
                BitConverter.GetBytes((uint)SigningKeyAlgorithm).CopyTo(signInfoBuffer, signingKeyAlgorithmOffset);
                BitConverter.GetBytes((uint)SigningPublicKeyBlob.GetBytesLength()).CopyTo(signInfoBuffer, signingKeyLengthOffset);
                BitConverter.GetBytes(ioctlStructSize2).CopyTo(signInfoBuffer, signingKeyOffsetOffset);

                SigningPublicKeyBlob.GetBytes().CopyTo(signInfoBuffer, ioctlStructSize2);
            }
            else
            {
                signInfoBuffer = new byte[ioctlStructSize];

                BitConverter.GetBytes(defaultKeyLayoutSignature).
                    CopyTo(signInfoBuffer, layoutSignatureOffset);
                BitConverter.GetBytes(ContentVersion).CopyTo(signInfoBuffer, contentVersionOffset);
                BitConverter.GetBytes(RetentionPeriodInDays).CopyTo(signInfoBuffer, retentionPeriodInDaysOffset);
            }

            return signInfoBuffer;
        }

        /// <summary>
        /// Null input, fewer than four bytes or an unknown first word return a default object with
        /// no key.
        /// </summary>
        public static UpdateLogMetadata FromBytes(byte[] bytes)
        {
            UpdateLogMetadata result;

            if (bytes != null && bytes.Length >= 4)
            {
                uint layoutSignature = BitConverter.ToUInt32(bytes, 0);

                if (layoutSignature == defaultKeyLayoutSignature)
                {
                    result = ParseVersion1Layout(bytes);
                }
                else if (layoutSignature == userKeyLayoutSignature)
                {
                    result = ParseVersion2Layout(bytes);
                }
                else
                {
                    result = new UpdateLogMetadata();
                }
            }
            else
            {
                result = new UpdateLogMetadata();
            }

            return result;
        }

        private static UpdateLogMetadata ParseVersion1Layout(byte[] bytes)
        {
            UpdateLogMetadata updateLogMetadata = new UpdateLogMetadata();

            // Shorter input keeps the default values.
            if (bytes.Length >= ioctlStructSize)
            {
                updateLogMetadata.ContentVersion = BitConverter.ToUInt32(bytes, contentVersionOffset);
                updateLogMetadata.RetentionPeriodInDays = BitConverter.ToUInt32(bytes, retentionPeriodInDaysOffset);
            }

            return updateLogMetadata;
        }

        private static UpdateLogMetadata ParseVersion2Layout(byte[] bytes)
        {
            UpdateLogMetadata updateLogMetadata = new UpdateLogMetadata();

            if (bytes.Length >= ioctlStructSize2)
            {
                updateLogMetadata.ContentVersion = BitConverter.ToUInt32(bytes, contentVersionOffset);
                updateLogMetadata.RetentionPeriodInDays = BitConverter.ToUInt32(bytes, retentionPeriodInDaysOffset);
                updateLogMetadata.SigningKeyAlgorithm = (DtdselAlgorithm)BitConverter.ToUInt32(bytes, signingKeyAlgorithmOffset);
                uint sigOffset = BitConverter.ToUInt32(bytes, signingKeyOffsetOffset);
                uint sigLength = BitConverter.ToUInt32(bytes, signingKeyLengthOffset);
                // Compared in long arithmetic, so the subtraction cannot wrap. If the key is
                // skipped it stays null, and a later GetBytes on this object then writes the
                // keyless form.
                if (sigOffset <= bytes.Length && sigLength <= bytes.Length - sigOffset)
                {
                    updateLogMetadata.SigningPublicKeyBlob = new BcryptRsaKey();
                    updateLogMetadata.SigningPublicKeyBlob.SetBlob(
                        bytes,
                        (int)sigOffset,
                        (int)sigLength);
                }
            }

            return updateLogMetadata;
        }

        /// <summary>
        /// The size of the form GetBytes produces, keyed or keyless.
        /// </summary>
        public int GetBytesLength()
        {
            if (SigningPublicKeyBlob != null)
            {
                return ioctlStructSize2 + SigningPublicKeyBlob.GetBytesLength();
            }
            return ioctlStructSize;
        }
    }
}
