/*
 * Exception type with the three standard constructors plus a serialization constructor; it adds no
 * data, so the message and inner exception are all it carries.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeLix.Common.Exceptions
{
    [Serializable]
    public class RedirectionDetectionException : Exception
    {
        public RedirectionDetectionException(string message)
            : base(message)
        {
        }

        public RedirectionDetectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public RedirectionDetectionException()
        {
        }

        /// <summary>
        /// Used when rebuilding the exception from serialized data; marked Obsolete so any use
        /// raises a warning.
        /// </summary>
        [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
        protected RedirectionDetectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
