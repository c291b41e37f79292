/*
 * Declares the exception type for malformed SMBIOS table data, which carries a message and can be
 * rebuilt from serialization data.
 */
using System;
using System.Runtime.Serialization;

namespace Torritix.Scv.Measurement;

[Serializable]
public class MalformedSMBiosTableException : Exception
{
    public MalformedSMBiosTableException(string message): base(message)
    {
    }

    protected MalformedSMBiosTableException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
    {
        // Used for serialization only
    }
}
