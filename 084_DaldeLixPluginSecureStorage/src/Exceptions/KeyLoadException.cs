using System;
using System.Runtime.Serialization;
using System.Security;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// Encapsulate exception for Failing to load a key from a key store.
    /// </summary>
    [Serializable]
    public sealed class KeyLoadException : Exception
    {
        /// <summary>
        /// Key Id for which exception is thrown.
        /// </summary>
        public string KeyId { get; private set; }

        /// <summary>
        /// Creates an instance of exception that indicates the key could not be loaded.
        /// </summary>
        /// <param name="keyId">Key Id for which exception was generated.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public KeyLoadException(string keyId, Exception innerException)
            : base($"Failed to load key id \"{keyId}\"", innerException)
        {
            // Only this overload sets KeyId. The single-string constructor takes a message instead
            // and leaves KeyId null.
            KeyId = keyId;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public KeyLoadException()
        {
        }
        
        /// <summary>
        /// Constructor with exception message.
        /// </summary>
        /// <param name="message">Message</param>
        public KeyLoadException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private KeyLoadException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
            // The "KeyId" name must match GetObjectData; a missing entry throws
            // SerializationException.
            KeyId = (string)info.GetValue("KeyId",typeof(string));
        }

        /// <summary>
        /// Override for GetObjectData implementation.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [SecurityCritical]
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first; a null info makes the base throw ArgumentNullException.
            base.GetObjectData(info, context);

            // Same name as read by the serialization constructor.
            info.AddValue("KeyId",KeyId);
        }
    }
}
