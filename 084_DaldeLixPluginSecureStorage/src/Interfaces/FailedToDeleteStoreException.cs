using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureDataStorage</c> is unable to delete a SecureStore
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToDeleteStoreException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToDeleteStoreException"/> class.
        /// </summary>
        public FailedToDeleteStoreException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToDeleteStoreException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToDeleteStoreException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToDeleteStoreException"/> class.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToDeleteStoreException(string storeName, Exception innerException) :
            base($"Failed to delete store {storeName}", innerException)
        {

        }

        /// <summary>
        /// Only the legacy formatter calls this, by reflection, to restore the message and inner
        /// exception from a serialized instance. It is marked obsolete so the obsolete base call
        /// compiles without warning. The (string, Exception) overload takes a store name, not a
        /// message: "Cache" becomes "Failed to delete store Cache".
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToDeleteStoreException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
