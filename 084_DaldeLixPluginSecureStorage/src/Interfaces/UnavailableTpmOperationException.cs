using System;
using System.Runtime.Serialization;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// TPM error exception type, raised when TPM is unreachable/unusable
    /// </summary>
    /// <seealso cref="System.Exception" />
    //Suppressing this warning as we use the UnavailableTpmOperationException naming convention.
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1716:Identifiers should not match keywords", Justification = "Follows the exception naming convention")]
    [Serializable]
    public sealed class UnavailableTpmOperationException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnavailableTpmOperationException"/> class.
        /// </summary>
        public UnavailableTpmOperationException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnavailableTpmOperationException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public UnavailableTpmOperationException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnavailableTpmOperationException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public UnavailableTpmOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Reached only by the legacy formatter, by reflection, when a serialized instance is
        /// rebuilt; the obsolete marking keeps the obsolete base call from warning. Every
        /// constructor here passes the caller's message unchanged, so the text that reaches logs is
        /// whatever the thrower wrote.
        /// </summary>
        [Obsolete("This constructor has been deprecated as Legacy serialization support APIs are obsolete, starting in .NET 8Calling them in code generates warning SYSLIB0051 at compile time ")]
        private UnavailableTpmOperationException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }
    }
}//End of Namespace
