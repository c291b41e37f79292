using System;
using System.Runtime.Serialization;
using System.Security;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// Encapsulate exception for Failing to save a key.
    /// </summary>
    [Serializable]
    public sealed class KeySaveException : Exception
    {
        /// <summary>
        /// Key Id for which exception is thrown.
        /// </summary>
        public string KeyId { get; private set; }

        /// <summary>
        /// Creates an instance of exception with Key ID.
        /// </summary>
        /// <param name="keyId">Key ID for which exception was generated</param>
        public KeySaveException(string keyId)
            : base($"Failed to save key id \"{keyId}\"")
        {
            // A single string is taken as the key id, not as a message; the message is built from
            // it.
            KeyId = keyId;
        }

        /// <summary>
        /// Creates an instance of exception that indicates key store could not be saved.
        /// </summary>
        /// <param name="keyId">Key ID for which exception was generated</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public KeySaveException(string keyId, Exception innerException)
            : base($"Failed to save key id \"{keyId}\"", innerException)
        {
            // Here too the string is a key id, and the inner exception is passed through.
            KeyId = keyId;
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public KeySaveException()
        {
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private KeySaveException(SerializationInfo info, StreamingContext context)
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
