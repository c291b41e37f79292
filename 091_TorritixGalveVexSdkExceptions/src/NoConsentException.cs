/*
 * Exception derived straight from Exception rather than DtpException, so a catch for DtpException
 * does not catch it or its subclass NoTelemetryConsentException.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    [Serializable]
    public class NoConsentException : Exception
    {
        public NoConsentException()
        {
        }

        public NoConsentException(string message) : base(message)
        {

        }

        public NoConsentException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// The message comes from inner.Message; a null inner throws NullReferenceException.
        /// </summary>
        public NoConsentException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected NoConsentException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }

    }
}
