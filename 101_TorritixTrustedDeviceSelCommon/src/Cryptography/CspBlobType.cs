/*
 * Blob type that RsaKeyBlobCsp passes when building its default header.
 */
namespace Torritix.TrustedDevice.Sel.Common.Cryptography
{
    public enum CspBlobType
    {
        PublicKeyBlob = 0x06,
    }
}
