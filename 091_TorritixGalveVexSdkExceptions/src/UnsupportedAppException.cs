/*
 * Exception derived from DtpException and caught by any handler for that base, with the usual
 * message, wrapping and serialization constructors.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    [Serializable]
    public class UnsupportedAppException : DtpException
    {
        public UnsupportedAppException()
        {
        }

        public UnsupportedAppException(string message) : base(message)
        {

        }

        public UnsupportedAppException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// The message is taken from inner; a null inner throws NullReferenceException while the
        /// base call arguments are evaluated.
        /// </summary>
        public UnsupportedAppException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected UnsupportedAppException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }

    }
}
