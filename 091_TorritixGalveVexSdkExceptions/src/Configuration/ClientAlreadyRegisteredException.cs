/*
 * Exception whose Obsolete attribute says it is no longer thrown; it stays catchable through
 * DtpException and has the same constructor set as ClientNotRegisteredException.
 */
using System;
using Torritix.GalveVex.Sdk.Common.Identifiers;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions.Configuration
{
    [Obsolete("Deprecated on 2025-04-08. This exception is no longer thrown.")]
    [Serializable]
    public class ClientAlreadyRegisteredException : DtpException
    {
        public ClientAlreadyRegisteredException()
        {
        }

        public ClientAlreadyRegisteredException(string message) : base(message)
        {

        }

        /// <summary>
        /// Uses only the identifier's ToString text as the message.
        /// </summary>
        public ClientAlreadyRegisteredException(ClientAppId clientAppId) : base(clientAppId.ToString())
        {

        }

        public ClientAlreadyRegisteredException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Reuses the inner message; a null inner fails on the read of inner.Message.
        /// </summary>
        public ClientAlreadyRegisteredException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected ClientAlreadyRegisteredException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
