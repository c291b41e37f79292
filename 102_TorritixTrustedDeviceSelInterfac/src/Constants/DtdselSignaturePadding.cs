/*
 * RSA padding schemes, PKCS1 or OAEP, with zero meaning Unknown.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces.Constants
{

    public enum DtdselSignaturePadding
    {
        Unknown = 0,
        PKCS1 = 1,
        OAEP = 2
    }
}
