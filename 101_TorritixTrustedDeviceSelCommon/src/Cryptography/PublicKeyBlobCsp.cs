/*
 * Holds a CSP public-key blob's type, version and algorithm id, with defaults of a public-key
 * blob, version 4 and RsaKeyX. GetBytes and GetBytesLength both give a fixed eight-byte serialized
 * form.
 */
using System;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Sel.Common.Cryptography
{
    public class PublicKeyBlobCsp : IDriverInterfaceObject
    {
        public CspBlobType BlobType { get; set; }

        public byte Version { get; set; }

        public CspAlgId AlgId { get; set; }

        public PublicKeyBlobCsp(CspBlobType blobType = CspBlobType.PublicKeyBlob, byte version = 4, CspAlgId algId = CspAlgId.RsaKeyX)
        {
            BlobType = blobType;
            Version = version;
            AlgId = algId;
        }

        public byte[] GetBytes() => new byte[8];
        public int GetBytesLength() => 8;
    }
}
