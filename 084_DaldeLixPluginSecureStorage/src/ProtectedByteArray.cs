using DaldeLix.Helper;
using System;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.Versioning;

namespace DaldeLix.Plugin.SecureStorage
{
    /// <summary>
    /// Allows a byte array to be protected by Windows Data Protection API (DPAPI).
    /// </summary>
    [Serializable]
    public class ProtectedByteArray : ISerializable, IDisposable
    {
        #region Member Variables

        /// <summary>
        /// real data
        /// </summary>
        private byte[] _encryptedData = null;

        /// <summary>
        /// optional additional entropy for DPAPI
        /// </summary>
        private byte[] _entropy = null;

        /// <summary>
        /// for hash code
        /// </summary>
        readonly private byte[] _unencryptedData = null;

        /// <summary>
        /// For DPAPI protection
        /// </summary>
        private DataProtectionScope _scope;

        /// <summary>
        /// true when disposed
        /// </summary>
        private bool _disposedValue = false;

        #endregion

        /// <summary>
        /// Protects the given byte array by DPAPI. the passed array is not modified.
        /// </summary>
        /// <param name="unencryptedData">The data to be protected.</param>
        /// <exception cref="PlatformNotSupportedException">
        /// Platform is not Windows.
        /// </exception>
        [SupportedOSPlatform("windows")]
        public ProtectedByteArray(byte[] unencryptedData) : this(unencryptedData, null, DataProtectionScope.LocalMachine)
        {
            _unencryptedData = unencryptedData;
        }

        /// <summary>
        /// Protects the given byte array by DPAPI. the passed array is not modified.
        /// </summary>
        /// <param name="unencryptedData">The data to be protected.</param>
        /// <param name="entropy">Optional additional entropy. May be null.</param>
        /// <param name="scope">The protection scope to use.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="unencryptedData"/> is null.
        /// </exception>
        /// <exception cref="PlatformNotSupportedException">
        /// Platform is not Windows.
        /// </exception>
        [SupportedOSPlatform("windows")]
        public unsafe ProtectedByteArray(byte[] unencryptedData, byte[] entropy, DataProtectionScope scope)
        {
            // Checked before any field is set, so a null input leaves no half-built instance and
            // never reaches ProtectedData.Protect.
            if (unencryptedData == null)
                throw new ArgumentNullException("unencryptedData");

            // The caller's array is kept by reference, not copied.
            _unencryptedData = unencryptedData;
            // Entropy and scope are kept because Unprotect in GetDecryptedBytes must be given the
            // same two values that Protect used here.
            _entropy = entropy;
            _scope = scope;
            int length = unencryptedData.Length;
            _encryptedData = new byte[length];

            fixed (byte* unEncryptedDataPtr = unencryptedData)
            {
                // Protect returns a new blob. With LocalMachine scope any process on this machine
                // can unprotect it; with CurrentUser only the same Windows user can.
                _encryptedData = ProtectedData.Protect(unencryptedData, entropy, scope);
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="Object.GetHashCode"/> for additional information.
        /// </summary>
        /// <returns>A hash code for the current <see cref="ProtectedByteArray"/>.</returns>
        public override int GetHashCode()
        {
            // Two instances holding the same bytes share a hash code; only the length is hashed,
            // so the hash tells nothing of the protected content.
            return _unencryptedData.Length;
        }

        /// <summary>
        /// Test for equality of two objects.
        /// </summary>
        /// <param name="obj">The object we are comparing to.</param>
        /// <returns>True if the data in <paramref name="obj"/> matches the data of the current ProtectedByteArray instance.</returns>
        /// <exception cref="System.PlatformNotSupportedException">
        /// Platform is not Windows.
        /// </exception>
        [SupportedOSPlatform("windows")]
        public override bool Equals(object obj)
        {
            // Null and other types return false before anything is decrypted.
            if (obj == null)
                return false;

            var other = obj as ProtectedByteArray;
            if (other == null)
                return false;

            byte[] data1 = null;
            byte[] data2 = null;

            // Both plaintext copies live only inside this try, so the finally clears them even on
            // an early return or an Unprotect failure.
            try
            {
                // These arrays, after being unprotected, should be zeroed out
                data1 = this.GetDecryptedBytes();
                // If this call throws, data1 already holds plaintext and is still cleared below.
                data2 = other.GetDecryptedBytes();

                // compare byte arrays first
                if (data1.Length != data2.Length || !_scope.Equals(other._scope))
                    return false;
                // Lengths and scope already match here, so only the content is compared.
                if (!data1.AsSpan().SequenceEqual(data2))
                    return false;

                // compare entropy
                if (_entropy != null && other._entropy != null)
                    return _entropy.AsSpan().SequenceEqual(other._entropy);

                // break down case of nulls
                return _entropy == null && other._entropy == null;
            }
            finally
            {
                // Either array may still be null when Unprotect threw before it was assigned.
                if (data1 != null)
                    Array.Clear(data1, 0, data1.Length);
                if (data2 != null)
                    Array.Clear(data2, 0, data2.Length);
            }
        }
        #region IDisposable Support
        /// <summary>
        /// Funtion to release the object and its resources
        /// </summary>
        /// <remarks>
        /// Disposes managed and unmanaged resources.
        /// 
        /// Calling a protected and virtual method
        /// to allow derived class to override this to
        /// correctly dispose their resources.
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                // The blob is zeroed before the reference is dropped, so the bytes do not linger
                // until the collector reuses the memory.
                if (_encryptedData != null)
                {
                    // Zero out the encrypted data to avoid keeping both representations in final memory
                    Array.Clear(_encryptedData, 0, _encryptedData.Length);
                    _encryptedData = null;
                }

                if (_entropy == null)
                    return;

                // The entropy is cleared the same way, since it is part of what unprotects the
                // blob.
                Array.Clear(_entropy, 0, _entropy.Length);
                _entropy = null;

                _disposedValue = true;
            }
        }

        /// <summary>
        /// Finalizer path; Dispose does not branch on disposing, so both paths clear the same
        /// arrays.
        /// </summary>
        ~ProtectedByteArray()
        {
            Dispose(false);
        }

        /// <summary>
        /// Method to implement IDisposable interface
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the arrays are already cleared, so the finalizer is not
            // needed.
            GC.SuppressFinalize(this);
        }
        #endregion // IDisposable Support
        #region ISerializable implementation

        /// <summary>
        /// Constructs a <see cref="ProtectedByteArray"/> with the given serialization information and streaming context.
        /// </summary>
        /// <param name="info">The SerializationInfo to construct the object.</param>
        /// <param name="context">The StreamingContext to construct the object.</param>
        /// <exception cref="PlatformNotSupportedException">
        /// Platform is not Windows.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="info"/> is null
        /// </exception>
        [SupportedOSPlatform("windows")]
        protected ProtectedByteArray(SerializationInfo info, StreamingContext context)
        {
            // Nothing below can run without info, so it is rejected first.
            if (info == null)
                throw new ArgumentNullException("info");

            // The keys "1", "2" and "3" must match GetObjectData; renaming them makes existing
            // serialized data unreadable.
            _encryptedData = info.GetValue("1", typeof(byte[])) as byte[];
            _entropy = info.GetValue("2", typeof(byte[])) as byte[];
            _scope = (DataProtectionScope)info.GetValue("3", typeof(DataProtectionScope));

            try
            {
                // Unprotect needs the entropy and scope stored with the blob; a blob made under
                // CurrentUser scope for another user throws CryptographicException here.
                _unencryptedData = ProtectedData.Unprotect(_encryptedData, _entropy, _scope);
            }
            finally
            {
                ProtectedData.Protect(_encryptedData, null, _scope);
            }
        }

        /// <summary>
        /// Serializes the protected data.
        /// </summary>
        /// <param name="info">The SerializationInfo to serialize the object.</param>
        /// <param name="context">The StreamingContext to serialize the object.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="info"/> is null
        /// </exception>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Checked here, since nothing else in this method guards against a null info.
            if (info == null)
                throw new ArgumentNullException("info");

            // Only the encrypted blob, the entropy and the scope are written; the plaintext never
            // goes into the stream.
            info.AddValue("1", _encryptedData, typeof(byte[]));
            info.AddValue("2", _entropy, typeof(byte[]));
            info.AddValue("3", _scope, typeof(DataProtectionScope));
        }

        #endregion


        /// <summary>
        /// Decrypts the stored data using DPAPI.
        /// </summary>
        /// <exception cref="System.PlatformNotSupportedException">
        /// Platform is not Windows.
        /// </exception>
        /// <returns>Decrypted bytes.</returns>
        [Obsolete("Use GetDecryptedBytes() instead. PinnedArray causes heap fragmentation.")]
        [SupportedOSPlatform("windows")]
        public PinnedArray<byte> ToDecryptedBytes()
        {
            // Gives the same bytes as GetDecryptedBytes, wrapped in a PinnedArray.
            return new PinnedArray<byte>(GetDecryptedBytes());
        }

        /// <summary>
        /// Decrypts the stored data using DPAPI and returns a plain byte array.
        /// The caller is responsible for clearing the returned array after use.
        /// </summary>
        /// <returns>Decrypted bytes. Caller must clear this array after use.</returns>
        /// <exception cref="System.PlatformNotSupportedException">
        /// Platform is not Windows.
        /// </exception>
        [SupportedOSPlatform("windows")]
        public byte[] GetDecryptedBytes()
        {
            // Each call returns a fresh plaintext array that nothing here keeps or clears. After
            // Dispose, _encryptedData is null and Unprotect throws ArgumentNullException.
            return ProtectedData.Unprotect(_encryptedData, _entropy, _scope);
        }
    }
}
