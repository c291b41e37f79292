using System;

namespace Torritix.TrustedDevice.SMBiosTableLib.Exceptions
{
    /// <summary>
    /// The raw SMBIOS table is malformed.
    /// </summary>
    public class MalformedSMBiosTableException : Exception
    {
        public MalformedSMBiosTableException(string message) : base(message)
        {
        }
    }
}
