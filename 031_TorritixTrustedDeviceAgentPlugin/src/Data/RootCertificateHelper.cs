using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DaldeLix.Security;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// Helper used to handle certificates.
    /// </summary>
    public static class RootCertificateHelper
    {
        /// <summary>
        /// Parses a list of certificate hashes.
        /// </summary>
        /// <param name="certificate"> string that is a list of certificate hashes.</param>
        /// <param name="maximumCertificates">the maximum amount of certificates of that we will parse.</param>
        /// <returns>an IEnumerable of string where each entry is a certificate hash.</returns>
        /// <remarks>The individual certificate hashes will still need to be validated.</remarks>
        public static string[] ParseList(string certificate, int maximumCertificates)
        {
            // Null or empty input gives an empty array rather than an exception. Split stops at
            // maximumCertificates pieces, so any extra hashes stay joined inside the last entry.
            // For example, "a b c" with a limit of 2 gives "a" and "b c", and that last entry then
            // fails validation.
            return string.IsNullOrEmpty(certificate) ? Array.Empty<string>() : certificate.Split(new char[] { ' ' }, maximumCertificates, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// validates if the list of certificates has a valid certificates.
        /// </summary>
        /// <param name="certificateList">list of certificates that must be validated.</param>
        /// <returns>true if all entries are valid hashes; otherwise it false.</returns>
        public static bool ValidateList(string[] certificateList)
        {
            // A null list throws, while an empty list passes the loop and returns true.
            if (certificateList is null)
            {
                throw new ArgumentNullException(nameof(certificateList));
            }

            try
            {
                foreach (var entry in certificateList)
                {
                    // Each entry is added to a fresh set, so duplicate hashes never collide; only
                    // the format of each hash decides the result.
                    var s = new SubjectPublicKeyInfoHashes();
                    s.Add(entry);
                }
            }
            catch (Exception)
            {
                // Any exception from Add counts as an invalid list, so the first bad entry ends
                // the check.
                return false;
            }
            return true;
        }
    }
}
