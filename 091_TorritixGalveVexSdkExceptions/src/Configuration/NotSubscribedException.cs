/*
 * Exception derived from DtpException, with the standard four public constructors plus a protected
 * one for serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions.Configuration
{
    [Serializable]
    public class NotSubscribedException : DtpException
    {
        public NotSubscribedException()
        {
        }

        public NotSubscribedException(string message) : base(message)
        {

        }

        public NotSubscribedException(string message, Exception inner) : base(message, inner)
        {

        }

        public NotSubscribedException(Exception inner) : base(inner.Message, inner)
        {

        }

        /// <summary>
        /// Called by formatter-based deserialization to rebuild the message and inner exception
        /// stored in info.
        /// </summary>
        protected NotSubscribedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
