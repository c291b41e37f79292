using System;
using System.Runtime.Serialization;
using System.Security;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// Encapsulate exception for Key id already exist in Store.
    /// </summary>
    [Serializable]
    public sealed class KeyAlreadyExistsException : Exception
    {
        /// <summary>
        /// Key Id for which exception is thrown.
        /// </summary>
        public string KeyId { get; private set; }

        /// <summary>
        /// Creates an instance of exception that key already exist.
        /// </summary>
        /// <param name="keyId">Key for which exception was generated.</param>
        public KeyAlreadyExistsException(string keyId)
            : base($"Key Id \"{keyId}\" already exists!")
        {
            // KeyId is kept apart from the message so handlers can read the id without parsing
            // text; the other constructors leave it null.
            KeyId = keyId;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public KeyAlreadyExistsException()
        {
        }

        /// <summary>
        /// Constructor with exception message and inner exception.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public KeyAlreadyExistsException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private KeyAlreadyExistsException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
            // The "KeyId" name must match GetObjectData; if the entry is missing, GetValue throws
            // SerializationException.
            KeyId = (string)info.GetValue("KeyId", typeof(string));
        }

        /// <summary>
        /// Override for GetObjectData implementation.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [SecurityCritical]
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete," +
                  " starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first so message, inner exception and stack trace travel with KeyId.
            // A null info makes the base throw ArgumentNullException.
            base.GetObjectData(info, context);

            // A null KeyId is written as null and read back as null.
            info.AddValue("KeyId", KeyId);
        }
    }
}
