/*
 * Decides whether every certificate-bearing signature on a file has a subject common name from a
 * fixed accepted list. IsSignedByTorritix asks SigningHelper.GetSigningInfo for the verified
 * signers, takes the first CN= part of each subject and passes it lowercased to
 * IsSignedByTorritixCertificate. Any mismatch or any exception yields false, with a message sent
 * to the optional log.
 */
using DaldeLix.Common;
using Torritix.TrustedDevice.Console.Security.Interfaces;

namespace Torritix.TrustedDevice.Console.Security
{
    public static class CertChecker
    {
        /// <summary>
        /// Subjects are split on commas only, so each relative name such as "CN=..." or "O=..."
        /// becomes one part.
        /// </summary>
        private static readonly char[] separator = { ',' };
        public static bool IsSignedByTorritix(IWrapNativeMethods wrapNativeMethods, string filePath, ILog log)
        {
            try
            {
                var signingInfoList = SigningHelper.GetSigningInfo(wrapNativeMethods, filePath);
                foreach (var info in signingInfoList)
                {

                    // Signer entries without a certificate or subject are skipped, so they neither
                    // pass nor fail the check.
                    if (info.Certificate == null || info.Certificate.Subject == null)
                    {
                        continue;
                    }

                    var subject = info.Certificate.Subject;
                    // Example: subject "CN=Example Ltd, O=Unit" splits into "CN=Example Ltd" and "
                    // O=Unit". The first part starting with CN= is trimmed and lowercased to
                    // "cn=example ltd", which is not in the accepted list, so the method returns
                    // false at once.
                    var commonName = subject.Split(separator, StringSplitOptions.RemoveEmptyEntries)
                        .FirstOrDefault(part => part.Trim().StartsWith("CN=", StringComparison.InvariantCultureIgnoreCase));
                    if (commonName == null || !IsSignedByTorritixCertificate(commonName.Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture)))
                    {
                        log?.Info("CertChecker - IsSignedByTorritix - Not signed by Torritix!");
                        return false;
                    }
                }
                log?.Info("CertChecker - IsSignedByTorritix - Cert signed by Torritix!");
                return true;
            }
            catch (Exception ex)
            {
                // Nonzero WinVerifyTrust results and marshaling errors thrown inside
                // GetSigningInfo end here as a false result.
                log?.Info("CertChecker - IsSignedByTorritix - Not a valid certificate");
                log?.Info($"{nameof(CertChecker)} - {nameof(IsSignedByTorritix)} - {ex.Message}");
                return false;
            }
        }

        private static bool IsSignedByTorritixCertificate(string cn)
        {
            return cn.Equals("cn=torritix inc", StringComparison.OrdinalIgnoreCase)
                 || cn.Equals("cn=torritix inc.", StringComparison.OrdinalIgnoreCase)
                 || cn.Equals("cn=torritix", StringComparison.OrdinalIgnoreCase)
                 || cn.Equals("cn=torritix technologies inc", StringComparison.OrdinalIgnoreCase)
                 || cn.Equals("cn=torritix technologies inc.", StringComparison.OrdinalIgnoreCase);
        }
    }
}
