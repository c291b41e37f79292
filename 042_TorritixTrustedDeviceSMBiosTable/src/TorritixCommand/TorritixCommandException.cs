using System;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
    /// <summary>
    /// A custom exception for use by the Torritix Command Interface.
    /// </summary>
    [Serializable]
    public class TorritixCommandException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TorritixCommandException"/> class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public TorritixCommandException() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorritixCommandException"/> class with the specified error
        /// message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public TorritixCommandException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorritixCommandException"/> with the specified return code
        /// and a default message.
        /// </summary>
        /// <param name="code">The return code that triggered this exception.</param>
        public TorritixCommandException(Int32 code) : base($"Encountered return code {code} while executing command")
        {
            // Only this constructor sets Code; every other one leaves it null, so Code.HasValue
            // tells a failure raised from a command's return code apart from one built from a
            // plain message or a wrapped cause. The message carries the same number, so a code of
            // 5 reads "Encountered return code 5 while executing command", and a zero or negative
            // code is stored and shown as given.
            Code = code;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorritixCommandException"/>class with the specified error
        /// message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception, or a null
        /// reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public TorritixCommandException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorritixCommandException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the
        /// exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the
        /// source or destination.</param>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected TorritixCommandException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Gets the return code from Torritix Command Interface that caused the exception to be thrown.
        /// </summary>
        public Int32? Code { get; }
    }
}
