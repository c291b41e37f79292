using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureDataStorageManagement</c> is unable to update Metadata to <c>MetaDataStore</c>
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToUpdateMetaDataRecordException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToUpdateMetaDataRecordException"/> class.
        /// </summary>
        public FailedToUpdateMetaDataRecordException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToUpdateMetaDataRecordException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToUpdateMetaDataRecordException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToUpdateMetaDataRecordException"/> class.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToUpdateMetaDataRecordException(string storeName, Exception innerException) :
            base($"Failed to update record to MetaDataStore {storeName}", innerException)
        {

        }

        /// <summary>
        /// Used only when the legacy formatter rebuilds a serialized instance; it is obsolete
        /// itself so the obsolete base call raises no warning. The (string, Exception) overload
        /// takes a store name rather than a message: "Users" gives "Failed to update record to
        /// MetaDataStore Users".
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToUpdateMetaDataRecordException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
