/*
 * Exception derived from DuplicateEntityException, so a catch for that base catches it together
 * with DuplicateDatatypeIdException and DuplicateSubscriptionException.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    [Serializable]
    public class DuplicateDatatypeNameException : DuplicateEntityException
    {
        public DuplicateDatatypeNameException()
        {
        }

        public DuplicateDatatypeNameException(string message) : base(message)
        {

        }

        public DuplicateDatatypeNameException(string message, Exception inner) : base(message, inner)
        {

        }

        public DuplicateDatatypeNameException(Exception inner) : base(inner.Message, inner)
        {

        }

        /// <summary>
        /// Carries the same Obsolete marking as its sibling, and any subclass that chains here
        /// inherits the warning. The base does the restoring.
        /// </summary>
        [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
        protected DuplicateDatatypeNameException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }

    }
}
