/*
 * Metadata content versions numbered explicitly; zero, the enum default, means Unknown.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants;

public enum DtdselMetadataContentVersions
{
    Unknown = 0,
    Version1 = 1,
    Version2 = 2
}
