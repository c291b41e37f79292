namespace DaldeLix.Plugin.DeviceManager.Interfaces.Exceptions
{
    using System;
    using System.Runtime.Serialization;
    using DaldeLix.Plugin.DeviceManager.Interfaces;

    /// <summary>
    /// Exception for any issues accessing the <see cref="IRegistrationStore"/>.
    /// </summary>
    [Serializable]
    public class RegistrationStoreException : Exception
    {
        /// <summary>
        /// Gets or sets the specific error within <see cref="DeviceManagerError.RegistrationStoreFailure"/> that lead to the exception.
        /// </summary>
        public long SubError { get; private set; }

        /// <summary>
        /// Exception for any issues accessing the <see cref="IRegistrationStore"/>.
        /// </summary>
        /// <param name="message">A message to help in debugging the encountered exception.</param>
        /// <param name="subError">The type of encountered <see cref="RegistrationStoreFailure"/>.</param>
        public RegistrationStoreException(string message, long subError)
            : base(message)
        {
            // SubError is a long that holds a RegistrationStoreFailure value cast to a number.
            SubError = subError;
        }

        /// <summary>
        /// Exception for any issues accessing the <see cref="IRegistrationStore"/>.
        /// </summary>
        /// <param name="message">A message to help in debugging the encountered exception.</param>
        /// <param name="subError">The type of encountered <see cref="RegistrationStoreFailure"/>.</param>
        /// <param name="inner">Any inner <see cref="Exception"/>s that may have lead to the encountered <see cref="RegistrationStoreFailure"/>.</param>
        public RegistrationStoreException(string message, long subError, Exception inner)
            : base(message, inner)
        {
            SubError = subError;
        }

        /// <summary>
        /// SubError stays 0 here. That is RegistrationStoreFailure.NotSet, the first member.
        /// </summary>
        public RegistrationStoreException()
        {
        }

        /// <inheritdoc />
        public RegistrationStoreException(string message)
            : base(message)
        {
            // This is the same 0 that the parameterless constructor leaves, set explicitly.
            SubError = (long)RegistrationStoreFailure.NotSet;
        }

        /// <inheritdoc />
        public RegistrationStoreException(string message, Exception inner)
            : base(message, inner)
        {
            SubError = (long)RegistrationStoreFailure.NotSet;
        }

        /// <inheritdoc />
        protected RegistrationStoreException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            // The key must match the one GetObjectData writes. Renaming SubError breaks reading
            // back any data written under the old name.
            SubError = (long)serializationInfo.GetValue(nameof(SubError), typeof(long));
        }

        /// <inheritdoc />
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // SubError is written under the same key that the serialization constructor reads.
            info.AddValue(nameof(SubError), SubError);
            base.GetObjectData(info, context);
        }
    }
}
