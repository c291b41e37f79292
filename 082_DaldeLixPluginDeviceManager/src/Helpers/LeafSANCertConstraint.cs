/*
 * Accepts a validation info when the leaf certificate of any of its certificate chains has a
 * Subject Alternative Name entry whose value exactly equals a configured DNS string. Each chain's
 * leaf is taken as the first chain element, and every mismatch is logged as a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using DaldeLix.Common;
using DaldeLix.Security.Interfaces;

namespace DaldeLix.Plugin.DeviceManager.Helpers
{
    public class LeafSANCertConstraint: IConstraints
    {
        private readonly string _exactDns;
        private readonly ILog _log;
        public LeafSANCertConstraint(string exactDns, ILog log)
        {
            _log = log ?? throw new ArgumentNullException(nameof(log));
            _exactDns = exactDns ?? throw new ArgumentNullException(nameof(exactDns));
            // A whitespace-only string is rejected as well as null, so the match value is never
            // blank.
            if (string.IsNullOrWhiteSpace(exactDns))
            {
                throw new ArgumentOutOfRangeException(nameof(exactDns));
            }
        }

        public bool Verify(IValidationInfo info)
        {
            // Without certificates there is nothing to match, so the check fails.
            if (info?.Certs == null)
            {
                return false;
            }

            foreach (var cert in info.Certs)
            {
                // A null certificate or chain gives a null leaf, which FindMatchingSanEntry
                // rejects with a warning and skips.
                var leafCert = cert?.Chain?.First();
                if (FindMatchingSanEntry(leafCert))
                {
                    return true;
                }
            }

            _log.Warning("No leaf cert SAN matched " + _exactDns);
            return false;
        }

        private bool FindMatchingSanEntry(X509Certificate2 leafCert)
        {
            if (leafCert?.Extensions == null)
            {
                _log.Warning("No leaf cert extension data to match against " + _exactDns);
                return false;
            }

            var sanOid = new Oid("2.5.29.17");
            foreach (var x509Extension in leafCert.Extensions)
            {
                if (x509Extension.Oid.Value == sanOid.Value)
                {
                    // Format(true) renders the extension with one SAN entry per line, which is why
                    // the text is split on every kind of line break.
                    var san = new AsnEncodedData(x509Extension.Oid, x509Extension.RawData).Format(true);
                    var sanLines = new List<string>(san.Split(new []{"\r\n", "\r", "\n"}, StringSplitOptions.RemoveEmptyEntries));
                    foreach (var sanLine in sanLines)
                    {
                        var parts = sanLine.Split(new[]{"="}, StringSplitOptions.None);
                        // A line such as "DNS Name=host1" splits into two parts and matches only
                        // if _exactDns is exactly "host1", with case-sensitive ordinal comparison;
                        // a line with a second '=' never matches.
                        if ((parts.Length == 2) && (parts[1] == _exactDns))
                        {
                            _log.Debug("Leaf cert SAN " + sanLine + " matches the restriction " + _exactDns);
                            return true;
                        }
                    }

                    // Logged once for each SAN extension without a match, after which the
                    // remaining extensions are still searched.
                    _log.Warning("Leaf cert SAN entries were (" + string.Join(", ", sanLines) + ") which does not match the restriction " + _exactDns);
                }
            }

            return false;
        }
    }
}
