/*
 * Names the signing algorithm family; zero, the enum default, is Unknown.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants;

public enum DtdselAlgorithm
{
    Unknown = 0,
    Aes,
    Rsa
}
