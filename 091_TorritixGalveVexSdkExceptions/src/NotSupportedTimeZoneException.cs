/*
 * Exception derived from DtpException, offering the four public constructors and no serialization
 * constructor.
 */
using System;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    [Serializable]
    public class NotSupportedTimeZoneException : DtpException
    {
        public NotSupportedTimeZoneException()
        {
        }

        public NotSupportedTimeZoneException(string message) : base(message)
        {

        }

        public NotSupportedTimeZoneException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Reuses the inner exception's message as its own.
        /// </summary>
        public NotSupportedTimeZoneException(Exception inner) : base(inner.Message, inner)
        {

        }

    }
}
