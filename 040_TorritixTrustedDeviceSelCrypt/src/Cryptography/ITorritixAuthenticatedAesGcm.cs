/*
 * Contract for AES-GCM encryption that returns ciphertext and tag separately, and for decryption
 * that checks the tag.
 */
namespace Torritix.TrustedDevice.SelCrypt.Cryptography
{
    public interface  ITorritixAuthenticatedAesGcm
    {
        (byte[] encrypted, byte[] tag) Encrypt(byte[] key, byte[] iv, byte[] data);

        byte[] Decrypt(byte[] key, byte[] iv, byte[] data, byte[] tag);
    }
}
