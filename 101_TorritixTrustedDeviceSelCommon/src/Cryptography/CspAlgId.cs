/*
 * Algorithm identifier that RsaKeyBlobCsp puts in its default key-blob header.
 */
namespace Torritix.TrustedDevice.Sel.Common.Cryptography
{
    public enum CspAlgId : uint
    {
        RsaKeyX = 0xa400,
    }
}
