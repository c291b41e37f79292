/*
 * Forwards each IWrapNativeMethods call unchanged to a matching wintrust.dll import in
 * NativeMethods, adding no checks, conversion or error handling.
 */
using Torritix.TrustedDevice.Console.Security.Interfaces;
using System.Runtime.InteropServices;

namespace Torritix.TrustedDevice.Console.Security
{
    /// <summary>
    /// Default implementation passed to SigningHelper.GetSigningInfo through CertChecker. Each
    /// method returns the native result as it is.
    /// </summary>
    public class WrapNativeMethods: IWrapNativeMethods
    {
        public int WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWVTData)
        {
            return NativeMethods.WinVerifyTrust(hWnd, pgActionID, pWVTData);
        }
        public IntPtr WTHelperProvDataFromStateData(IntPtr hStateData)
        {
            return NativeMethods.WTHelperProvDataFromStateData(hStateData);
        }
        public IntPtr WTHelperGetProvSignerFromChain(IntPtr pProvData, int idxSigner, bool fCounterSigner, int idxCounterSigner)
        {
            return NativeMethods.WTHelperGetProvSignerFromChain(pProvData, idxSigner, fCounterSigner, idxCounterSigner);
        }
        public IntPtr WTHelperGetProvCertFromChain(IntPtr pSgnr, int idxCert)
        {
            return NativeMethods.WTHelperGetProvCertFromChain(pSgnr, idxCert);
        }
    }
    internal sealed class NativeMethods
    {

        /// <summary>
        /// With SetLastError false, Marshal.GetLastWin32Error carries nothing from these calls.
        /// WinVerifyTrust reports its status through the returned int, which GetSigningInfo accepts
        /// only when it is zero.
        /// </summary>
        [DllImport("wintrust.dll", SetLastError = false)]
        internal static extern int WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWVTData);

        [DllImport("wintrust.dll", SetLastError = false)]
        internal static extern IntPtr WTHelperProvDataFromStateData(IntPtr hStateData);

        /// <summary>
        /// fCounterSigner uses default bool marshaling, a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("wintrust.dll", SetLastError = false)]
        internal static extern IntPtr WTHelperGetProvSignerFromChain(IntPtr pProvData, int idxSigner, bool fCounterSigner, int idxCounterSigner);

        [DllImport("wintrust.dll", SetLastError = false)]
        internal static extern IntPtr WTHelperGetProvCertFromChain(IntPtr pSgnr, int idxCert);
    }
}
