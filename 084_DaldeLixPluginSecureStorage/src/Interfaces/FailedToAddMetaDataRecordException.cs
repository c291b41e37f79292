using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureDataStorageManagement</c> is unable to add Metadata to <c>MetaDataStore</c>
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToAddMetaDataRecordException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToAddMetaDataRecordException"/> class.
        /// </summary>
        public FailedToAddMetaDataRecordException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToAddMetaDataRecordException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToAddMetaDataRecordException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToAddMetaDataRecordException"/> class.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToAddMetaDataRecordException(string storeName, Exception innerException) :
            base($"Failed to add record to MetaDataStore {storeName}", innerException)
        {

        }

        /// <summary>
        /// Reached only by the legacy formatter when it rebuilds a serialized instance; the base
        /// constructor restores the message and inner exception. Being obsolete itself keeps the
        /// obsolete base call from warning. The two-argument constructor formats its first argument
        /// as a store name: "Users" gives "Failed to add record to MetaDataStore Users".
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToAddMetaDataRecordException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
