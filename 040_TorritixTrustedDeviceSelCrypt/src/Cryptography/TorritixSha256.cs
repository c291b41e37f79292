/*
 * Computes SHA-256 digests; byte arrays use the static one-shot HashData, while streams are read
 * from their current position to the end.
 */
using System.IO;
using System.Security.Cryptography;

namespace Torritix.TrustedDevice.SelCrypt.Cryptography
{
    public class TorritixSha256 : ITorritixSha256
    {
        public byte[] Hash(byte[] data)
        {
            return SHA256.HashData(data);
        }

        public byte[] Hash(Stream data)
        {
            using var sha256 = SHA256.Create();
            return sha256.ComputeHash(data);
        }
    }
}
