using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Exception object representing that plugin has not been initialized yet
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public sealed class SecureStorageNotInitializedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecureStorageNotInitializedException"/> class.
        /// </summary>
        public SecureStorageNotInitializedException() : base("Secure Storage has not been initialized yet")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureStorageNotInitializedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public SecureStorageNotInitializedException(string message) : base($"Secure Storage has not been initialized yet. {message}")
        {
   
        }

        /// <summary>
        /// Only the legacy formatter reaches this; the obsolete marking silences the obsolete base
        /// call. The one-string constructor prefixes fixed text: "Retry later" becomes "Secure
        /// Storage has not been initialized yet. Retry later". The (message, inner) constructor
        /// passes the message through with no prefix.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private SecureStorageNotInitializedException(SerializationInfo info, StreamingContext context) : base(
            info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureStorageNotInitializedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public SecureStorageNotInitializedException(string message, Exception innerException) : base(message,
            innerException)
        {
        }
    }
}
