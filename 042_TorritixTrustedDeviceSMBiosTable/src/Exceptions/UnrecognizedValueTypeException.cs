/*
 * Reports a value type byte that is not recognised, together with the offset where it was read and
 * the length of the table.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.SMBiosTableLib.Exceptions
{
    [Serializable]
    public class UnrecognizedValueTypeException : Exception
    {
        public readonly byte Type;
        public readonly int Offset;
        public readonly int TableLength;
        /// <summary>
        /// No message is passed to the base Exception, so callers must read the fields for details.
        /// </summary>
        public UnrecognizedValueTypeException(byte type, int offset, int tblLen)
        {
            Type = type;
            Offset = offset;
            TableLength = tblLen;
        }
        /// <summary>
        /// Reads the three fields back from serialization entries named after them.
        /// </summary>
        protected UnrecognizedValueTypeException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
            Type = (byte)serializationInfo.GetValue("Type", typeof(byte));
            Offset = (int)serializationInfo.GetValue("Offset", typeof(int));
            TableLength = (int)serializationInfo.GetValue("TableLength", typeof(int));
        }
    }
}
