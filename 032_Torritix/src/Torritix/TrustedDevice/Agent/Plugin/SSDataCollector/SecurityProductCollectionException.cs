/*
 * An exception type that carries a message and optionally a wrapped inner exception, and that can
 * be rebuilt from serialized data like other serializable .NET exceptions.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SSDataCollector
{
    /// <summary>
    /// Custom exception to handle security product collection exceptions
    /// </summary>
    [Serializable]
    public class SecurityProductCollectionException:Exception
    {
        public SecurityProductCollectionException(string message)
            :base(message)
        {
        }

        /// <summary>
        /// Passing the cause to the base class keeps it as InnerException, so the original error
        /// and its stack trace are kept when wrapped.
        /// </summary>
        public SecurityProductCollectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public SecurityProductCollectionException()
        {
        }
        /// <summary>
        /// Serialization calls this constructor to restore the exception's state from
        /// SerializationInfo, which matches the Serializable attribute.
        /// </summary>
        protected SecurityProductCollectionException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
