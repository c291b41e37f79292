/*
 * First blob word that selects BcryptRsaKey's layout: public fields only, plus primes, or full
 * private key.
 */
namespace Torritix.TrustedDevice.Sel.Common.Cryptography
{
    public enum CspMagic : uint
    {
        Rsa1 = 0x31415352,
        Rsa2 = 0x32415352,
        Rsa3 = 0x33415352,
    }
}
