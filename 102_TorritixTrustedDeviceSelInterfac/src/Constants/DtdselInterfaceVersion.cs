/*
 * Interface versions with explicit numeric values; zero, the default, means Unknown.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants;

public enum DtdselInterfaceVersion
{
    Unknown = 0,
    Version1 = 1,
    Version2 = 2
}
