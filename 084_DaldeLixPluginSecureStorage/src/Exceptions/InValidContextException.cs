using System;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using System.Security;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Exceptions
{
    /// <summary>
    /// For when a security context of given type and encryption type cannot be created with given underlying hardware.
    /// <remarks>
    /// A client may use ISecurityContextFactory.IsSecurityContextAvailable to check the context availability before creation.
    /// </remarks>
    /// </summary>
    [Serializable]
    public sealed class InValidContextException : Exception
    {
        /// <summary>
        /// Type of security context
        /// </summary>
        public SecurityContextType ContextType { get; private set; }

        /// <summary>
        /// Encryption Type
        /// </summary>
        public EncryptionType EncryptionType { get; private set; }

        /// <summary>
        /// Hardware security type
        /// </summary>
        public HardwareSecurityType HardwareType { get; private set; }

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="contextType">Security context type id, usually file path</param>
        /// <param name="encryptionType">Encryption type enum</param>
        /// <param name="hardwareType">Hardware security type</param>
        public InValidContextException(SecurityContextType contextType, EncryptionType encryptionType, HardwareSecurityType hardwareType)
            : base($"Context of type \"{contextType}\" for hardware type \"{hardwareType}\"is invalid!")
        {
            // The message names only context and hardware type; EncryptionType is available only
            // through the property.
            ContextType = contextType;
            EncryptionType = encryptionType;
            HardwareType = hardwareType;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public InValidContextException()
        {

        }

        /// <summary>
        /// Creates an instance with exception and inner exception.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="inner">Inner exception.</param>
        public InValidContextException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Creates an instance with exception message.
        /// </summary>
        /// <param name="message">Message.</param>
        public InValidContextException(string message)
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
        private InValidContextException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
            // All three names must match GetObjectData; a missing entry throws
            // SerializationException.
            ContextType = (SecurityContextType)info.GetValue("ContextType",typeof(SecurityContextType));
            EncryptionType = (EncryptionType)info.GetValue("EncryptionType",typeof(EncryptionType));
            HardwareType = (HardwareSecurityType)info.GetValue("HardwareType",typeof(HardwareSecurityType));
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

            // Names and enum types must stay in step with the serialization constructor.
            info.AddValue("ContextType",ContextType);
            info.AddValue("EncryptionType",EncryptionType);
            info.AddValue("HardwareType",HardwareType);
        }
    }
}
