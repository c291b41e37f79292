using System;
using Torritix.GalveVex.Sdk.Exceptions;

namespace Torritix.GalveVex.Sdk.Common.Utilities.Concurrency
{
    /// <summary>
    /// Exception thrown when an async spin lock exceeds its timeout.
    /// </summary>
    [Serializable]
    public class AsyncSpinLockTimeoutException : DtpException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncSpinLockTimeoutException"/> class.
        /// </summary>
        public AsyncSpinLockTimeoutException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncSpinLockTimeoutException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public AsyncSpinLockTimeoutException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncSpinLockTimeoutException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public AsyncSpinLockTimeoutException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Copies the inner exception's message and keeps inner as InnerException. Because
        /// inner.Message is read while the arguments for the base call are evaluated, a null inner
        /// throws NullReferenceException and no AsyncSpinLockTimeoutException is created. Since
        /// this type derives from DtpException, handlers that catch DtpException also receive lock
        /// timeouts, so code that should react to a timeout separately, for example by retrying,
        /// must catch this type before any DtpException catch block.
        /// </summary>
        public AsyncSpinLockTimeoutException(Exception inner) : base(inner.Message, inner)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncSpinLockTimeoutException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected AsyncSpinLockTimeoutException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

    }
}
