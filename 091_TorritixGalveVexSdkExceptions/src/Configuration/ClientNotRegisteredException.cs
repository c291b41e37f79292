/*
 * Exception carrying either a client application identifier or free text, derived from
 * DtpException so handlers of that base also catch it.
 */
using System;
using Torritix.GalveVex.Sdk.Common.Identifiers;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions.Configuration
{
    [Serializable]
    public class ClientNotRegisteredException : DtpException
    {
        public ClientNotRegisteredException()
        {
        }

        public ClientNotRegisteredException(string message) : base(message)
        {

        }

        /// <summary>
        /// The message is exactly clientAppId.ToString(), with no surrounding wording.
        /// </summary>
        public ClientNotRegisteredException(ClientAppId clientAppId) : base(clientAppId.ToString())
        {

        }

        public ClientNotRegisteredException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Copies inner.Message as its own message; passing null throws NullReferenceException
        /// here.
        /// </summary>
        public ClientNotRegisteredException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected ClientNotRegisteredException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
