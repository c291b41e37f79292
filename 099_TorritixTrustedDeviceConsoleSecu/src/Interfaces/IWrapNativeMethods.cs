/*
 * Abstracts the four wintrust.dll calls that SigningHelper makes, so GetSigningInfo runs against
 * whichever implementation is passed in.
 */
namespace Torritix.TrustedDevice.Console.Security.Interfaces
{
    public interface IWrapNativeMethods
    {
        int WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWVTData);
        IntPtr WTHelperProvDataFromStateData(IntPtr hStateData);
        IntPtr WTHelperGetProvSignerFromChain(IntPtr pProvData, int idxSigner, bool fCounterSigner, int idxCounterSigner);
        IntPtr WTHelperGetProvCertFromChain(IntPtr pSgnr, int idxCert);
    }
}
