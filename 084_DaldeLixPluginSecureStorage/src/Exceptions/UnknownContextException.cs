using System;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using System.Runtime.Serialization;
using System.Security;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// For when a security context cannot be found.
    /// <remarks>
    /// If a context cannot be found in the ContextStore, then clients should not attempt to check for its availability
    /// as this could cause an infinite loop on the client side.
    /// A client can check security context availability before creation by checking ISecurityContextFactory.IsSecurityContextAvailable.
    /// </remarks>
    /// </summary>
    [Serializable]
    [KnownType(typeof(EncryptionType))]
    public sealed class UnknownContextException : Exception
    {
        /// <summary>
        /// Type of security context
        /// </summary>
        public string ContextType { get; private set; }

        /// <summary>
        /// Encryption Type
        /// </summary>
        public string EncryptionType { get; private set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UnknownContextException()
        {
        }

        /// <summary>
        /// Creates an instance with exception and inner exception.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public UnknownContextException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Creates an instance with exception message.
        /// </summary>
        /// <param name="message">Message.</param>
        public UnknownContextException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="contextType">Security context type id, usually file path</param>
        /// <param name="encryptionType">Encryption type enum</param>
        public UnknownContextException(string contextType, string encryptionType)
            : base($"Context of type \"{contextType}\" for encryption type \"{encryptionType}\"is unknown!")
        {
            // Two strings pick this overload and fill both properties; one string is taken as the
            // whole message and leaves both null.
            ContextType = contextType;
            // The encryption type is kept here as text, unlike UnavailableContextException and
            // InValidContextException, which keep the enum.
            EncryptionType = encryptionType;
        }

        /// <summary>
        /// Constructor with SerializationInfo and StreamingContext.
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8" +
                  "Calling them in code generates warning SYSLIB0051 at compile time ")]
        private UnknownContextException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
            // GetString reads the same names written in GetObjectData; a missing entry throws
            // SerializationException.
            ContextType = info.GetString("ContextType");
            EncryptionType = info.GetString("EncryptionType");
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

            // Names must match the serialization constructor, or reading the data back fails.
            info.AddValue("ContextType",ContextType);
            info.AddValue("EncryptionType",EncryptionType);
        }
    }

}
