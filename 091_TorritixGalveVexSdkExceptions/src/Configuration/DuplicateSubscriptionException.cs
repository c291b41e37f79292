/*
 * Exception derived from DuplicateEntityException, so a handler for that base catches it along
 * with the duplicate datatype exceptions.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions.Configuration
{
    [Serializable]
    public class DuplicateSubscriptionException : DuplicateEntityException
    {
        public DuplicateSubscriptionException()
        {
        }

        public DuplicateSubscriptionException(string message) : base(message)
        {

        }

        public DuplicateSubscriptionException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Takes its message from inner.Message, so a null inner throws before the base constructor
        /// runs.
        /// </summary>
        public DuplicateSubscriptionException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected DuplicateSubscriptionException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
