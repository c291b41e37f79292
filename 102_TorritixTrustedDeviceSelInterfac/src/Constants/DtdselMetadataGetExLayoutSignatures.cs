/*
 * Maps layout version 1 to a fixed 32-bit value; there is no zero member.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants;

public enum DtdselMetadataGetExLayoutSignatures : uint
{
    Version1 = 0xD869FD8E
}
