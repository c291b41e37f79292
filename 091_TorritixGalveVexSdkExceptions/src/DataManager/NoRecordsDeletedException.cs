/*
 * Exception derived from DataStoreException, so handlers for that base type also receive it.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.GalveVex.Sdk.Exceptions.DataManager
{
    [Serializable]
    public class NoRecordsDeletedException : DataStoreException
    {
        public NoRecordsDeletedException()
        {
        }

        public NoRecordsDeletedException(string message) : base(message)
        {

        }

        public NoRecordsDeletedException(string message, Exception inner) : base(message, inner)
        {

        }

        /// <summary>
        /// The message is copied from inner, so Message and InnerException.Message are identical; a
        /// null inner fails on the property read.
        /// </summary>
        public NoRecordsDeletedException(Exception inner) : base(inner.Message, inner)
        {

        }
        protected NoRecordsDeletedException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        { }
    }
}
