/*
 * Exception derived from DuplicateEntityException and a sibling of DuplicateDatatypeNameException
 * under that base. It forwards every argument to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    [Serializable]
    public class DuplicateDatatypeIdException : DuplicateEntityException
    {
        public DuplicateDatatypeIdException()
        {
        }

        public DuplicateDatatypeIdException(string message) : base(message)
        {

        }

        public DuplicateDatatypeIdException(string message, Exception inner) : base(message, inner)
        {

        }

        public DuplicateDatatypeIdException(Exception inner) : base(inner.Message, inner)
        {

        }

        /// <summary>
        /// The Obsolete attribute flags every use of this deserialization constructor, including
        /// subclasses that chain to it. The base still restores the stored message.
        /// </summary>
        [Obsolete("Formatter-based serialization is marked as obsolete in NET8")]
        protected DuplicateDatatypeIdException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }

    }
}
