/*
 * Cipher mode choice; GCM is the only member besides Unknown.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants;

public enum DtdselMode
{
    Unknown = 0,
    GCM = 1
}
