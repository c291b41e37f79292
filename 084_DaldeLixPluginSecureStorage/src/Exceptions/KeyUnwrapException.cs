using System;
using System.Runtime.Serialization;
using System.Security;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// Encapsulate exception for when a key cannot be decrypted with given context.
    /// </summary>
    [Serializable]
    public sealed class KeyUnwrapException : Exception
    {
        /// <summary>
        /// Key Id for which exception is thrown.
        /// </summary>
        public string KeyId { get; private set; }

        /// <summary>
        /// Creates an instance of exception that indicates the key could not be decrypted.
        /// </summary>
        /// <param name="keyId">The key id which could not be decrypted.</param>
        public KeyUnwrapException(string keyId)
            : base($"Failed to decrypt a key id \"{keyId}\" with the provided context.")
        {
            // The string is a key id, not a message; the message is built from it.
            KeyId = keyId;
        }
        /// <summary>
        /// Creates an instance of exception that indicates the key could not be decrypted.
        /// </summary>
        /// <param name="keyId">Key ID for which exception was generated.</param>
        /// <param name="innerException">Inner exception to handle.</param>
        public KeyUnwrapException(string keyId, Exception innerException)
            : base($"Failed to decrypt a key id \"{keyId}\" with the provided context.", innerException)
        {
            // Same key id overload, with the failing decryption passed on as the inner exception.
            KeyId = keyId;
        }

        /// <summary>
        /// Creates an instance of exception.
        /// </summary>
        public KeyUnwrapException()
        {

        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private KeyUnwrapException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
            // The "KeyId" name must match GetObjectData; a missing entry throws
            // SerializationException.
            KeyId = (string)info.GetValue("KeyId", typeof(string));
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
