/*
 * Contract for filling a byte array supplied by the caller with random bytes.
 */
namespace Torritix.TrustedDevice.SelCrypt.Cryptography
{
    public interface  ITorritixRandomNumberGenerator
    {
        void GetBytes(byte[] bytes);
    }
}
