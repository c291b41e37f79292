/*
 * Implements the AES-GCM contract with .NET's AesGcm, building a new cipher object from the given
 * key on every call.
 */
using System.Security.Cryptography;

namespace Torritix.TrustedDevice.SelCrypt.Cryptography
{
    public class TorritixAuthenticatedAesGcm : ITorritixAuthenticatedAesGcm
    {
        // AES-GCM encryption
        public (byte[], byte[]) Encrypt(byte[] key, byte[] iv, byte[] data)
        {
            var aesgcm = new AesGcm(key);
            // GCM adds no padding, so the ciphertext is exactly as long as the plaintext.
            byte[] encdata = new byte[data.Length];
            // Uses a 16-byte tag, the largest size AesGcm accepts; Decrypt must be given this same
            // tag.
            byte[] tag = new byte[16];
            aesgcm.Encrypt(iv, data, encdata, tag);
            return (encdata, tag);
        }

        // AES-GCM decryption
        public byte[] Decrypt(byte[] key, byte[] iv, byte[] data, byte[] tag)
        {
            var aesgcm = new AesGcm(key);
            byte[] decrypted = new byte[data.Length];
            aesgcm.Decrypt(iv, data, tag, decrypted); // throws exception upon authentication error
            return decrypted;
        }
    }
}
