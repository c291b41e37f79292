/*
 * Exception derived from IOException, so existing catch (IOException) handlers also catch it. It
 * adds no members beyond the standard constructors.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace DaldeLix.Common.Exceptions
{
    [Serializable]
    public class InvalidFileTypeException : IOException
    {
        public InvalidFileTypeException()
        {
        }

        public InvalidFileTypeException(string exceptionMessage)
            : base(exceptionMessage)
        {
        }

        public InvalidFileTypeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor for restoring an instance from serialized data; the Obsolete
        /// mark makes any direct use raise a warning.
        /// </summary>
        [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
        protected InvalidFileTypeException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }
    }
}
