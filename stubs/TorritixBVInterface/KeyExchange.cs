// Part of the stand-in for the BV driver wrapper library (Torritix.TrustedDevice.TorritixBVInterface): the key
// exchange block that wraps a session key (sent RSA-encrypted to a server).
using System;
using System.IO;

namespace Torritix.TrustedDevice.TorritixBVInterface
{
    public enum TorritixBVAlgorithm : uint
    {
        BV_AES = 1,
    }

    public enum TorritixBVMode : uint
    {
        BV_GCM = 1,
    }

    /// <summary>
    /// A session key and how it is used. GetBytes: algorithm, mode, IV length and key length (4 bytes each,
    /// little endian), then the key.
    /// </summary>
    public class TorritixBVKeyExchange
    {
        public TorritixBVAlgorithm Algorithm { get; set; }

        public TorritixBVMode Mode { get; set; }

        public uint IvLength { get; set; }

        public byte[] Key { get; set; } = Array.Empty<byte>();

        public byte[] GetBytes()
        {
            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                writer.Write((uint)Algorithm);
                writer.Write((uint)Mode);
                writer.Write(IvLength);
                writer.Write((uint)Key.Length);
                writer.Write(Key);
                writer.Flush();
                return stream.ToArray();
            }
        }
    }
}
