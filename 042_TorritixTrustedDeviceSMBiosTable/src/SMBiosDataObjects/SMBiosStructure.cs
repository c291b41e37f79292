/*
 * Stores one parsed SMBIOS structure exactly as given: its type byte, its handle, the header and
 * formatted bytes, the bytes that follow them, and the decoded strings.
 */
using System.Collections.Generic;

namespace Torritix.TrustedDevice.SMBiosTableLib.SMBiosDataObjects
{
    class SMBiosStructure : ISMBiosStructure
    {
        /// <summary>
        /// The arrays and the sequence are held by reference, not copied.
        /// </summary>
        public SMBiosStructure(byte[] formattedData, byte[] unformattedData, IEnumerable<string> strings, byte structureType, ushort handle)
        {
            FormattedData = formattedData;
            UnformattedData = unformattedData;
            Strings = strings;
            StructureType = structureType;
            Handle = handle;

        }
        public byte StructureType { get; }
        public ushort Handle { get; }
        public byte[] FormattedData { get; }
        public IEnumerable<string> Strings { get; }
        public byte[] UnformattedData { get; }
    }
}
