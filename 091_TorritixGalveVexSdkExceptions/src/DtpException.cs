/*
 * Many exception types here derive directly from it, so one catch of DtpException covers them.
 * NoConsentException and its subclass derive from Exception instead and fall outside it.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    /// <summary>
    /// Hierarchy root for most dtp exceptions.
    /// </summary>
    [Serializable]
    public class DtpException : Exception
    {
        public DtpException()
        {
        }

        public DtpException(string message) : base(message)
        {

        }

        public DtpException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Supplies inner.Message as the message.
        /// </summary>
        public DtpException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected DtpException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }

    }
}
