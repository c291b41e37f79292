/*
 * Exception derived from DataStoreException, with the same constructor pattern as
 * NoRecordsDeletedException.
 */
using System;
using Torritix.GalveVex.Sdk.Exceptions;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions.DataManager
{
    [Serializable]
    public class SchemaMismatchException : DataStoreException
    {
        public SchemaMismatchException()
        {
        }

        public SchemaMismatchException(string message) : base(message)
        {

        }

        public SchemaMismatchException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// Wraps a lower-level exception and reuses its message, so the outer text matches the
        /// cause.
        /// </summary>
        public SchemaMismatchException(Exception inner) : base(inner.Message, inner)
        {

        }
        /// <summary>
        /// Lets formatter-based deserialization restore state through the base class.
        /// </summary>
        protected SchemaMismatchException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }

    }
}
