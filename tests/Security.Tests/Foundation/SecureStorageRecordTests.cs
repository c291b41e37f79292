/*
 * Checks that AES-GCM output stored in a SecureStorageRecord can be read back and decrypted. It
 * also checks that a changed ciphertext or a cut-down record is refused. The record keeps the IV
 * in its Salt field, and Data holds the ciphertext with its tag appended.
 */
using Torritix.TrustedDevice.SelCrypt;
using Torritix.TrustedDevice.SelCrypt.Cryptography;

namespace Security.Tests.Foundation
{
    public class SecureStorageRecordTests
    {
        [Fact]
        public void EncryptedRecordRoundTripsThroughItsByteForm()
        {
            var rng = new TorritixRandomNumberGenerator();
            var key = new byte[32];
            var iv = new byte[12];
            rng.GetBytes(key);
            rng.GetBytes(iv);
            var aes = new TorritixAuthenticatedAesGcm();
            var (cipher, tag) = aes.Encrypt(key, iv, System.Text.Encoding.UTF8.GetBytes("secret payload"));

            // The 16-byte tag is appended after the ciphertext, so the reader has to split it off
            // again with the ranges used below.
            var stored = new SecureStorageRecord(iv, cipher.Concat(tag).ToArray()).GetBytes();
            var read = SecureStorageRecord.Read(stored);
            var data = read.Data.ToArray();
            // data[..^16] is the ciphertext and data[^16..] is the tag; the IV comes back as the
            // record's Salt.
            var plain = aes.Decrypt(key, read.Salt.ToArray(), data[..^16], data[^16..]);

            Assert.Equal("secret payload", System.Text.Encoding.UTF8.GetString(plain));
        }

        [Fact]
        public void TamperedCipherAndCorruptRecordsAreRefused()
        {
            var key = new byte[16];
            var iv = new byte[12];
            var aes = new TorritixAuthenticatedAesGcm();
            var (cipher, tag) = aes.Encrypt(key, iv, new byte[] { 1, 2, 3 });
            // Flipping one bit of the ciphertext makes the tag check fail on decryption.
            cipher[0] ^= 1;
            Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => aes.Decrypt(key, iv, cipher, tag));

            var bytes = new SecureStorageRecord(new byte[4], new byte[4]).GetBytes();
            // A valid record missing its last byte, or a bare seven bytes, is refused with
            // ArgumentOutOfRangeException rather than read short.
            Assert.Throws<ArgumentOutOfRangeException>(() => SecureStorageRecord.Read(bytes.Take(bytes.Length - 1).ToArray()));
            Assert.Throws<ArgumentOutOfRangeException>(() => SecureStorageRecord.Read(new byte[7]));
        }
    }
}
