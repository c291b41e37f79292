/*
 * Contract for SHA-256 hashing of either an in-memory byte array or a stream.
 */
using System.IO;

namespace Torritix.TrustedDevice.SelCrypt.Cryptography
{
    public interface ITorritixSha256
    {
        byte[] Hash(byte[] data);

        byte[] Hash(Stream data);
    }
}
