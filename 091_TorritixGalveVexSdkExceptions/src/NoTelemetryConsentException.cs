/*
 * Narrower form of NoConsentException, so a handler for NoConsentException also catches it, while
 * DtpException handlers do not.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    [Serializable]
    public class NoTelemetryConsentException : NoConsentException
    {
        public NoTelemetryConsentException()
        {
        }

        public NoTelemetryConsentException(string message) : base(message)
        {

        }

        public NoTelemetryConsentException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Chains to the NoConsentException(string, Exception) constructor with the inner message,
        /// not to NoConsentException(Exception).
        /// </summary>
        public NoTelemetryConsentException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected NoTelemetryConsentException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }

    }
}
