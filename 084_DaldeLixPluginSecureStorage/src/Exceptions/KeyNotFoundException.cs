using System;
using System.Runtime.Serialization;
using System.Security;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// For when a key cannot be found in the key store or Secure store.
    /// </summary>
    [Serializable]
    public sealed class KeyNotFoundException : Exception
    {
        /// <summary>
        /// Key Id for which exception is thrown.
        /// </summary>
        public string KeyId { get; private set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public KeyNotFoundException()
        {
        }

        /// <summary>
        /// Constructor with exception message and inner exception.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public KeyNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructs an instance of exception.
        /// </summary>
        /// <param name="keyId">Key Id for which exception occured.</param>
        public KeyNotFoundException(string keyId)
            : base($"Key Id \"{keyId}\" not found!")
        {
            // Only this constructor sets KeyId. This type has the same name as
            // System.Collections.Generic.KeyNotFoundException, so a catch in a file that imports
            // both namespaces must qualify it.
            KeyId = keyId;
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private KeyNotFoundException(SerializationInfo info, StreamingContext context)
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
            info.AddValue("KeyId", KeyId);
        }
    }
}
