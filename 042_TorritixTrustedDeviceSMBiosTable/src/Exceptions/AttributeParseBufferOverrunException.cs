/*
 * Reports an attribute that could not be read because it would run past the end of the table. It
 * carries the attribute type byte, the length the attribute needed, the offset it started at and
 * the table length.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.TrustedDevice.SMBiosTableLib.Exceptions
{
    [Serializable]
    public class AttributeParseBufferOverrunException : Exception
    {
        public readonly byte Type;
        public readonly int RequiredLength;
        public readonly int Offset;
        public readonly int TableLength;
        /// <summary>
        /// No message is passed to the base Exception, so Message holds its default text.
        /// </summary>
        public AttributeParseBufferOverrunException(byte type, int reqLength, int offset, int tblLen)
        {
            Type = type;
            RequiredLength = reqLength;
            Offset = offset;
            TableLength = tblLen;
        }
        /// <summary>
        /// Restores the four fields from serialization entries named after each field.
        /// </summary>
        protected AttributeParseBufferOverrunException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
            Type = (byte)serializationInfo.GetValue("Type", typeof(byte));
            RequiredLength = (int)serializationInfo.GetValue("RequiredLength", typeof(int));
            Offset = (int)serializationInfo.GetValue("Offset", typeof(int));
            TableLength = (int)serializationInfo.GetValue("TableLength", typeof(int));
        }
    }
}
