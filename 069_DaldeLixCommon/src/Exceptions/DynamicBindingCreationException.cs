/*
 * Exception type with the usual message, inner-exception and parameterless constructors; it adds
 * no data, so message and inner exception are all it carries.
 */
using System;
using System.Runtime.Serialization;

namespace DaldeLix.Common.Exceptions
{
    [Serializable]
    public class DynamicBindingCreationException : Exception
    {
        public DynamicBindingCreationException(string message)
            : base(message)
        {
        }

        public DynamicBindingCreationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public DynamicBindingCreationException()
        {
        }

        /// <summary>
        /// Used when restoring an instance from serialized data; the Obsolete mark makes direct use
        /// raise a warning.
        /// </summary>
        [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
        protected DynamicBindingCreationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
