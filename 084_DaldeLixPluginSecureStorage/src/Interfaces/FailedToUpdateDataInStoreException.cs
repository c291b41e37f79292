using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object that is raised when the <c>ISecureStore</c> is unable to add/update data in the SecureStore
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class FailedToUpdateDataInStoreException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToUpdateDataInStoreException"/> class.
        /// </summary>
        public FailedToUpdateDataInStoreException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToUpdateDataInStoreException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public FailedToUpdateDataInStoreException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToUpdateDataInStoreException"/> class.
        /// </summary>
        /// <param name="storeName">Name of the store.</param>
        /// <param name="dataName">Name of the data.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToUpdateDataInStoreException(string storeName, string dataName, Exception innerException) :
            base($"Failed to add data {dataName} to store {storeName}", innerException)
        {

        }

        /// <summary>
        /// Reached by reflection from the legacy formatter only; the obsolete marking keeps the
        /// obsolete base call quiet. Overloads differ by arity. (storeName, dataName, inner) builds
        /// the text, so "Cfg" and "Token" give "Failed to add data Token to store Cfg". (message,
        /// inner) passes the message through unchanged. Swapping the store and data names silently
        /// garbles the text.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private FailedToUpdateDataInStoreException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedToUpdateDataInStoreException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public FailedToUpdateDataInStoreException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
