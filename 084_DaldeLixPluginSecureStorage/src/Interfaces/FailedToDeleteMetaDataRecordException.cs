using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureDataStorageManagement</c> is unable to delete Metadata from <c>MetaDataStore</c>
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToDeleteMetaDataRecordException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToDeleteMetaDataRecordException"/> class.
        /// </summary>
        public FailedToDeleteMetaDataRecordException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToDeleteMetaDataRecordException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToDeleteMetaDataRecordException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToDeleteMetaDataRecordException"/> class.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToDeleteMetaDataRecordException(string storeName, Exception innerException) :
            base($"Failed to delete record from MetaDataStore {storeName}", innerException)
        {

        }

        /// <summary>
        /// Private, since this sealed class is rebuilt only by the legacy formatter, which finds
        /// this constructor by reflection. Its own obsolete marking stops the call to the obsolete
        /// base constructor from warning. The two-argument form treats its string as a store name:
        /// "Users" yields "Failed to delete record from MetaDataStore Users".
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToDeleteMetaDataRecordException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
