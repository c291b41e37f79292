// .NET Framework 4.8 lacks crypto members that this library calls (they came with .NET Core): AesGcm,
// SHA256.HashData and RandomNumberGenerator.Fill. The net48 build gets them here, with the same behaviour.
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace System.Security.Cryptography
{
    /// <summary>
    /// The extension blocks add static members to the framework types, so calls written as
    /// RandomNumberGenerator.Fill and SHA256.HashData compile unchanged.
    /// </summary>
    internal static class Net48CryptoMembers
    {
        extension(RandomNumberGenerator)
        {
            public static void Fill(Span<byte> data)
            {
                // GetBytes only takes an array, so a temporary array is filled and then copied
                // into the span; an empty span copies nothing.
                var bytes = new byte[data.Length];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(bytes);
                }

                bytes.AsSpan().CopyTo(data);
            }
        }

        extension(SHA256)
        {
            public static byte[] HashData(byte[] source)
            {
                using (var sha = SHA256.Create())
                {
                    return sha.ComputeHash(source);
                }
            }
        }
    }

    /// <summary>
    /// AES-GCM (16-byte tag) over BouncyCastle.
    /// </summary>
    internal sealed class AesGcm : IDisposable
    {
        /// <summary>
        /// This is a private copy, so later changes to the caller's array have no effect, and
        /// Dispose zeroes only this copy.
        /// </summary>
        private readonly byte[] _key;

        public AesGcm(byte[] key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // Only AES-128, AES-192 and AES-256 keys are accepted.
            if (key.Length != 16 && key.Length != 24 && key.Length != 32)
            {
                throw new CryptographicException("Specified key is not a valid size for this algorithm.");
            }

            _key = (byte[])key.Clone();
        }

        public void Encrypt(byte[] nonce, byte[] plaintext, byte[] ciphertext, byte[] tag, byte[] associatedData = null)
        {
            // When encrypting, BouncyCastle returns the cipher text followed by the tag; for a
            // 10-byte plaintext and a 16-byte tag the output is 26 bytes, split 10 and 16 below.
            var output = Run(true, nonce, plaintext, tag.Length, associatedData);
            Buffer.BlockCopy(output, 0, ciphertext, 0, plaintext.Length);
            Buffer.BlockCopy(output, plaintext.Length, tag, 0, tag.Length);
        }

        public void Decrypt(byte[] nonce, byte[] ciphertext, byte[] tag, byte[] plaintext, byte[] associatedData = null)
        {
            // For decryption BouncyCastle expects the tag appended to the cipher text, which
            // mirrors the layout Encrypt splits apart.
            var input = new byte[ciphertext.Length + tag.Length];
            Buffer.BlockCopy(ciphertext, 0, input, 0, ciphertext.Length);
            Buffer.BlockCopy(tag, 0, input, ciphertext.Length, tag.Length);
            byte[] output;
            try
            {
                output = Run(false, nonce, input, tag.Length, associatedData);
            }
            catch (InvalidCipherTextException ex)
            {
                // The caller's plaintext buffer is zeroed before the tag mismatch is reported as a
                // CryptographicException.
                Array.Clear(plaintext, 0, plaintext.Length);
                throw new CryptographicException("The computed authentication tag did not match the input authentication tag.", ex);
            }

            Buffer.BlockCopy(output, 0, plaintext, 0, plaintext.Length);
        }

        private byte[] Run(bool encrypt, byte[] nonce, byte[] input, int tagLength, byte[] associatedData)
        {
            // A fresh cipher is built on every call, so no state carries over between operations.
            var gcm = new GcmBlockCipher(new AesEngine());
            // The tag length is given in bits: a 16-byte tag is 128.
            gcm.Init(encrypt, new AeadParameters(new KeyParameter(_key), tagLength * 8, nonce, associatedData));
            var output = new byte[gcm.GetOutputSize(input.Length)];
            var length = gcm.ProcessBytes(input, 0, input.Length, output, 0);
            // DoFinal writes or checks the tag; on decryption a mismatch throws
            // InvalidCipherTextException.
            gcm.DoFinal(output, length);
            return output;
        }

        public void Dispose()
        {
            Array.Clear(_key, 0, _key.Length);
        }
    }
}
