using System;
using System.Runtime.Serialization;
using System.Security;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// Encapsulate exception for Failing to create a key
    /// </summary>
    [Serializable]
    public sealed class KeyCreationException : Exception
    {
        /// <summary>
        /// Key Id for which exception is thrown.
        /// </summary>
        public string KeyId { get; private set; }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public KeyCreationException()
        {
        }

        /// <summary>
        /// Creates an instance of exception that indicates the key could not be created.
        /// </summary>
        /// <param name="keyId">Key Id which failed to create a key.</param>
        public KeyCreationException(string keyId): base($"Failed to create a new key for key Id: {keyId}")
        {
            // The string is a key id, not a message; the message is built from it.
            KeyId = keyId;
        }

        /// <summary>
        /// Creates an instance of exception that indicates the key could not be created.
        /// </summary>
        /// <param name="keyId">Key ID  which failed to create a key.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public KeyCreationException(string keyId, Exception innerException)
            : base($"Failed to create a new key for key Id: {keyId}", innerException)
        {
            // Same key id overload, with the cause kept as the inner exception.
            KeyId = keyId;
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private KeyCreationException(SerializationInfo info, StreamingContext context)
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
