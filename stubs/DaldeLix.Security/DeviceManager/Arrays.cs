// Stand-in for the maker's security library (DaldeLix.Helper, DaldeLix.Security): the byte arrays the device
// registration and secure storage plug-ins hand around (PinnedArray, SecureByteArray).
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace DaldeLix.Helper
{
    /// <summary>
    /// An array pinned in memory (so the collector leaves no copies) and cleared when disposed.
    /// </summary>
    public class PinnedArray<T> : IDisposable where T : struct
    {
        private GCHandle _handle;

        public PinnedArray(T[] data)
        {
            Data = data ?? throw new ArgumentNullException(nameof(data));
            _handle = GCHandle.Alloc(Data, GCHandleType.Pinned);
        }

        public T[] Data { get; }

        public int Length => Data.Length;

        public void Dispose()
        {
            Array.Clear(Data, 0, Data.Length);
            Release();
            GC.SuppressFinalize(this);
        }

        private void Release()
        {
            if (_handle.IsAllocated)
            {
                _handle.Free();
            }
        }

        /// <summary>Only unpins: the array may still be in use by whoever took Data.</summary>
        ~PinnedArray() => Release();
    }
}

namespace DaldeLix.Security
{
    public class PinnedArray<T> : DaldeLix.Helper.PinnedArray<T> where T : struct
    {
        public PinnedArray(T[] data) : base(data)
        {
        }
    }

    /// <summary>
    /// Bytes kept masked in memory (XOR with a random pad of the same length); cleared when disposed.
    /// </summary>
    public class SecureByteArray : IDisposable
    {
        private readonly byte[] _masked;
        private readonly byte[] _pad;

        public SecureByteArray(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            _pad = new byte[data.Length];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(_pad);
            }
            _masked = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                _masked[i] = (byte)(data[i] ^ _pad[i]);
            }
        }

        public int Length => _masked.Length;

        /// <summary>The plain bytes, in an array the caller disposes.</summary>
        public PinnedArray<byte> ToDecryptedBytes(DataProtectionScope scope)
        {
            var plain = new byte[_masked.Length];
            for (int i = 0; i < plain.Length; i++)
            {
                plain[i] = (byte)(_masked[i] ^ _pad[i]);
            }
            return new PinnedArray<byte>(plain);
        }

        public void Dispose()
        {
            Array.Clear(_masked, 0, _masked.Length);
            Array.Clear(_pad, 0, _pad.Length);
        }
    }
}
