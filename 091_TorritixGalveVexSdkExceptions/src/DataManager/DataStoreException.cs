/*
 * Exception type for data store failures, derived from DtpException, with the usual set of
 * constructors including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions.DataManager
{
    /// <summary>
    /// Base of the exceptions of the data store.
    /// </summary>
    [Serializable]
    public class DataStoreException : DtpException
    {
        public DataStoreException()
        {
        }

        public DataStoreException(string message) : base(message)
        {

        }

        public DataStoreException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Reuses the inner exception's message, so a null inner throws NullReferenceException
        /// before the base constructor runs.
        /// </summary>
        public DataStoreException(Exception inner) : base(inner.Message, inner)
        {

        }

        protected DataStoreException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
