using System;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using DaldeLix.Helper;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Secure Data
    /// </summary>
    [Serializable]
    public class SecureDataInfo : ISerializable, IDisposable
    {
        /// <summary>
        /// Holds the item's bytes only in protected form; plaintext exists only in what GetBytes
        /// returns.
        /// </summary>
        private readonly ProtectedByteArray _protectedData;

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureDataInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="ArgumentNullException">
        /// data
        /// or
        /// name
        /// </exception>
        [SupportedOSPlatform("windows")]
        public SecureDataInfo(string name, byte[] data)
        {

            // Empty names are rejected like null ones, both as ArgumentNullException; an empty
            // data array is accepted.
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            Name = name;
            // A new item starts with Created equal to Updated, both in local time from
            // DateTime.Now.
            Created = Updated = DateTime.Now;
            // LocalMachine scope ties protection to this machine, not to the current user account,
            // and no extra entropy is supplied.
            _protectedData = new ProtectedByteArray(data, null, DataProtectionScope.LocalMachine);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureDataInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="created">The created date.</param>
        /// <param name="updated">The updated date.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="ArgumentNullException">
        /// data
        /// or
        /// name
        /// </exception>
        [SupportedOSPlatform("windows")]
        internal SecureDataInfo(string name, DateTime created, DateTime updated, byte[] data)
        {

            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            // Keeps the caller-supplied timestamps unchanged, for rebuilding an item whose dates
            // already exist.
            Name = name;
            Created = created;
            Updated = updated;
            _protectedData = new ProtectedByteArray(data, null, DataProtectionScope.LocalMachine);
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// Gets the created.
        /// </summary>
        public DateTime Created { get; }
        /// <summary>
        /// Gets the updated.
        /// </summary>
        public DateTime Updated { get; }
        /// <summary>
        /// Gets the bytes.
        /// </summary>
        [SupportedOSPlatform("windows")]
        [Obsolete("Use GetBytes() instead. PinnedArray causes heap fragmentation.")]
        public PinnedArray<byte> Bytes => new PinnedArray<byte>(GetBytes());

        /// <summary>
        /// Gets the decrypted bytes.
        /// </summary>
        [SupportedOSPlatform("windows")]
        public byte[] GetBytes()
        {
            // Returns plaintext; the caller is left holding it and should clear it after use.
            return _protectedData.GetDecryptedBytes();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureDataInfo"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="ArgumentNullException">info</exception>
        protected SecureDataInfo(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // These key names must stay in step with GetObjectData; a missing key throws
            // SerializationException.
            Name = info.GetString(nameof(Name));
            Created = info.GetDateTime(nameof(Created));
            Updated = info.GetDateTime(nameof(Updated));
            // This literal key equals nameof(_protectedData) used when writing. Renaming the field
            // changes the written key but not this one.
            _protectedData = (ProtectedByteArray)info.GetValue("_protectedData", typeof(ProtectedByteArray));
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
        /// <exception cref="ArgumentNullException">info</exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            info.AddValue(nameof(Name), this.Name);
            info.AddValue(nameof(Created), Created);
            info.AddValue(nameof(Updated), Updated);
            info.AddValue(nameof(_protectedData), _protectedData, typeof(ProtectedByteArray));
        }

        private bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes Dispose idempotent; explicit Dispose and the finalizer both come
            // through here.
            if (!disposedValue)
            {
                // Null-conditional because deserialization can yield a null field.
                _protectedData?.Dispose();
                disposedValue = true;
            }
        }

        ~SecureDataInfo()
        {
            Dispose(disposing: false);
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly",Justification = "CA1063 citation")]
        public void Dispose()
        {
            Dispose(disposing: true);
            // After explicit disposal the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }
    }
}
