/*
 * Names the hash algorithm; zero, the enum default, is Unknown.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants
{

    public enum DtdselHash
    {
        Unknown = 0,
        Sha256
    }
}
