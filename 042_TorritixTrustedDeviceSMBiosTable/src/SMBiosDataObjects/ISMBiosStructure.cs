/*
 * Read-only view of one SMBIOS structure: type, handle, formatted bytes and strings.
 */
using System.Collections.Generic;
#pragma warning disable 1591

namespace Torritix.TrustedDevice.SMBiosTableLib.SMBiosDataObjects
{
    internal interface ISMBiosStructure
    {
        byte StructureType { get; }

        ushort Handle { get; }

        /// <summary>
        /// Field layout here depends on StructureType.
        /// </summary>
        byte[] FormattedData { get; }

        IEnumerable<string> Strings { get; }

        byte[] UnformattedData { get; }
    }
}
