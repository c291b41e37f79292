/*
 * Read-only BIOS attribute: typed value, raw word and bounds.
 */
using Torritix.TrustedDevice.Common;
#pragma warning disable 1591

namespace Torritix.TrustedDevice.SMBiosTableLib.Tokens
{
    public interface IBiosAttributeData
    {
        /// <summary>
        /// Either a boolean or a ushort.
        /// </summary>
        Variant<bool, ushort> Value { get; }

        ushort RawValue { get; }

        ushort Min { get; }

        ushort Max { get; }
    }
}
