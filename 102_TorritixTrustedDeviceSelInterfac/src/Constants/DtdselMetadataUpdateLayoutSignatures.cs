/*
 * Maps layout versions 1 and 2 to fixed 32-bit values; there is no zero member.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants;

public enum DtdselMetadataUpdateLayoutSignatures : uint
{
    Version1 = 0x0A638DB2,
    Version2 = 0x0038F205
}
