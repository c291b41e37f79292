using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.SMBiosTableLib
{
    /// <summary>
    /// Supplies the raw SMBIOS table.
    /// </summary>
    public interface ISMBiosReader
    {
        byte[] GetBytes();
    }

    /// <summary>
    /// The attribute tokens of the SMBIOS calling-interface structures (type 218).
    /// </summary>
    public interface ISMBiosTable
    {
        /// <summary>
        /// (token, location, value-or-length) of each token entry, in table order.
        /// </summary>
        IEnumerable<Tuple<ushort, ushort, ushort>> GetAttributeTokens();
    }

    /// <summary>
    /// One BIOS attribute token of the token table.
    /// </summary>
    public interface IBiosAttributeToken
    {
        ushort Token { get; }

        ushort ValueOrLength { get; }

        bool IsBoolean { get; }

        BiosAttributeKind AttributeKind { get; }
    }

    /// <summary>
    /// Range of token numbers a token belongs to.
    /// </summary>
    public enum BiosAttributeKind : ushort
    {
        [BiosKindRange(0x0000, 0x3FFF)]
        StandardToken = 0,

        [BiosKindRange(0x4000, 0x7FFF)]
        OemToken = 1,

        [BiosKindRange(0x8000, 0xBFFF)]
        VendorToken = 2,

        [BiosKindRange(0xC000, 0xFFFE)]
        ReservedToken = 3,

        [BiosKindRange(0xFFFF, 0xFFFF)]
        EndOfTableToken = 0xFFFF
    }

    /// <summary>
    /// The boot list the BIOS boots from.
    /// </summary>
    public enum BootListType : byte
    {
        Legacy = 0,
        Uefi = 1
    }
}
