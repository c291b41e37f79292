using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Secure Store Context
    /// </summary>
    /// <seealso cref="System.Runtime.Serialization.ISerializable" />
    [Serializable]
    public sealed class SecureStoreContext : ISerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecureStoreContext"/> class.
        /// </summary>
        /// <param name="storeReference">The store reference.</param>
        public SecureStoreContext(Guid storeReference)
        {
            // The Guid is the whole identity of an open store; the async storage calls take this
            // context instead of a store name.
            StoreReference = storeReference;
        }

        /// <summary>
        /// Gets the store reference.
        /// </summary>
        public Guid StoreReference { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureStoreContext"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        /// <exception cref="ArgumentNullException">info</exception>
        private SecureStoreContext(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // The key must match the one written in GetObjectData; a missing key throws
            // SerializationException. The unboxing cast fails if the stream holds anything but a
            // Guid.
            StoreReference = (Guid)info.GetValue(nameof(StoreReference), typeof(Guid));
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

            info.AddValue(nameof(StoreReference), this.StoreReference);
        }
    }
}
