using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions
{
    /// <summary>
    /// Base of the exceptions for an entity (data type, subscription) that is already there.
    /// </summary>
    [Serializable]
    public class DuplicateEntityException : DtpException
    {
        public DuplicateEntityException()
        {
        }

        public DuplicateEntityException(string message) : base(message)
        {

        }

        public DuplicateEntityException(string message, Exception inner) : base(message, inner)
        {

        }

        public DuplicateEntityException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected DuplicateEntityException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
