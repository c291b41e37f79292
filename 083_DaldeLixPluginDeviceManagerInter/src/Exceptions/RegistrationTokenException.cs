/*
 * Exception for failures while generating the registration token. Its public constructors pass a
 * message, and optionally the exception that caused it, straight to Exception. It adds no fields
 * of its own, so serialization relies entirely on the base type.
 */
namespace DaldeLix.Plugin.DeviceManager.Interfaces.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception for any issues generating the registration token.
    /// </summary>
    [Serializable]
    public class RegistrationTokenException : Exception
    {
        /// <inheritdoc />
        public RegistrationTokenException(string message)
            : base(message)
        {
        }

        /// <inheritdoc />
        public RegistrationTokenException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Because this constructor is private, callers can only use the constructors that take a
        /// message.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private RegistrationTokenException()
        {
        }

        /// <inheritdoc />
        protected RegistrationTokenException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }
        }
    }
}
