using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureDataStorageManagement</c> is unable to get Metadata from <c>MetaDataStore</c>
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToGetMetaDataRecordException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToGetMetaDataRecordException"/> class.
        /// </summary>
        public FailedToGetMetaDataRecordException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToGetMetaDataRecordException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToGetMetaDataRecordException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToGetMetaDataRecordException"/> class.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToGetMetaDataRecordException(string storeName, Exception innerException) :
            base($"Failed to get record for store {storeName} from MetaDataStore", innerException)
        {

        }

        /// <summary>
        /// Used only when the legacy formatter rebuilds a serialized instance; it is obsolete
        /// itself so the obsolete base call raises no warning. The (string, Exception) overload
        /// wraps a store name, not a message: "Users" gives "Failed to get record for store Users
        /// from MetaDataStore".
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToGetMetaDataRecordException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
