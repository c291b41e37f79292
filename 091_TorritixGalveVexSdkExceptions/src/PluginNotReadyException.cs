/*
 * Exception derived from DtpException, with message, inner-exception and serialization
 * constructors like its siblings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    [Serializable]
    public class PluginNotReadyException : DtpException
    {
        public PluginNotReadyException()
        {
        }

        public PluginNotReadyException(string message) : base(message)
        {

        }

        public PluginNotReadyException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Reuses inner.Message, so the wrapper reports the same text as its cause; a null inner
        /// fails there.
        /// </summary>
        public PluginNotReadyException(Exception inner) : base(inner.Message, inner)
        {

        }
        protected PluginNotReadyException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }

    }
}
