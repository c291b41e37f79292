/*
 * Exception derived from DtpException; every constructor just forwards its arguments to the
 * matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    [Serializable]
    public class UnavailablePluginDependencyException : DtpException
    {
        public UnavailablePluginDependencyException()
        {
        }

        public UnavailablePluginDependencyException(string message) : base(message)
        {

        }

        public UnavailablePluginDependencyException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Passes inner.Message and inner to DtpException(string, Exception), so Message equals the
        /// cause's message.
        /// </summary>
        public UnavailablePluginDependencyException(Exception inner) : base(inner.Message, inner)
        {

        }

        /// <summary>
        /// Lets the base rebuild the message and inner exception.
        /// </summary>
        protected UnavailablePluginDependencyException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
