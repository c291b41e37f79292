using System;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using System.Security;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// For when a security context is unavailable in the context store
    /// or a context could not be unwrapped.
    /// </summary>
    [Serializable]
    public sealed class UnavailableContextException: Exception
    {
        /// <summary>
        /// Type of security context
        /// </summary>
        public string ContextType { get; private set; }

        /// <summary>
        /// Encryption Type
        /// </summary>
        public EncryptionType EncryptionType { get; private set; }

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="contextType">Security context type id, usually file path</param>
        /// <param name="encryptionType">Encryption type enum</param>
        public UnavailableContextException(string contextType, EncryptionType encryptionType)
            : base($"Context of type \"{contextType}\" for encryption type \"{encryptionType}\"is unavailable!")
        {
            // Only this overload sets the properties; the message-only constructors leave
            // ContextType null and EncryptionType at its default.
            ContextType = contextType;
            EncryptionType = encryptionType;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UnavailableContextException()
        {
        }

        /// <summary>
        /// Creates an instance with exception and inner exception.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public UnavailableContextException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Creates an instance with exception message.
        /// </summary>
        /// <param name="message">Message.</param>
        public UnavailableContextException(string message)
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
        private UnavailableContextException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
            // Names must match GetObjectData; a missing entry throws SerializationException.
            ContextType = (string)info.GetValue("ContextType", typeof(string));
            // The enum comes back boxed and is cast to its type, so a changed enum member can
            // alter what old data maps to.
            EncryptionType = (EncryptionType)info.GetValue("EncryptionType", typeof(EncryptionType));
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

            info.AddValue("ContextType",ContextType);
            // The enum value is boxed and stored with its type, which the serialization
            // constructor relies on.
            info.AddValue("EncryptionType",EncryptionType);
        }
    }
}
