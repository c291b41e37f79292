/*
 * Exception type with the three standard constructors plus a serialization constructor; it carries
 * no data of its own beyond message and inner exception.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeLix.Common.Exceptions
{
    [Serializable]
    public class PropertySetupException : Exception
    {
        public PropertySetupException(string message)
            : base(message)
        {
        }

        public PropertySetupException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public PropertySetupException()
        {
        }

        /// <summary>
        /// Used when rebuilding the exception from serialized data; marked Obsolete so any use
        /// raises a warning.
        /// </summary>
        [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
        protected PropertySetupException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
