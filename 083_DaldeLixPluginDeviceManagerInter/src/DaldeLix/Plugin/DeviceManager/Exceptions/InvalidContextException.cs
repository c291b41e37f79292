namespace DaldeLix.Plugin.DeviceManager.Exceptions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception for when a <see cref="IDeviceManagerContext"/> is required but missing or mismatched to the <seealso cref="DeviceManagerContext.ContextId"/>.
    /// </summary>
    [Serializable]
    public class InvalidContextException : Exception
    {
        /// <summary>
        /// Exception for when a <see cref="IDeviceManagerContext"/> is required but missing or mismatched to the <seealso cref="DeviceManagerContext.ContextId"/>.
        /// </summary>
        /// <param name="message">A message to help in debugging the encountered exception.</param>
        public InvalidContextException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Exception for when a <see cref="IDeviceManagerContext"/> is required but missing or mismatched to the <seealso cref="DeviceManagerContext.ContextId"/>.
        /// </summary>
        /// <param name="message">A message to help in debugging the encountered exception.</param>
        /// <param name="inner">Any inner <see cref="Exception"/>s that may have lead to the encountered exception.</param>
        public InvalidContextException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Kept private, so every public construction supplies a message.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private InvalidContextException()
        {
        }

        /// <inheritdoc />
        protected InvalidContextException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }
        }

        /// <inheritdoc />
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null info is rejected here, before any base serialization runs.
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // This type adds no fields, so only the base exception state is written.
            base.GetObjectData(info, context);
        }
    }
}
