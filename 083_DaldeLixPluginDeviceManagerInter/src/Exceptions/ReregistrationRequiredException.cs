using System;
using System.Diagnostics.CodeAnalysis;

namespace DaldeLix.Plugin.DeviceManager.Interfaces.Exceptions
{
    /// <summary>
    /// Exception thrown when the client must reregister.
    /// </summary>
    [Serializable]
    public class ReregistrationRequiredException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReregistrationRequiredException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public ReregistrationRequiredException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReregistrationRequiredException"/> class with an inner exception.
        /// </summary>
        /// <param name="message">The exception message.</param>
        /// <param name="inner">The inner exception.</param>
        public ReregistrationRequiredException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReregistrationRequiredException"/> class.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private ReregistrationRequiredException()
        {
        }
    }
}
