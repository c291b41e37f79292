/*
 * Reads issuer name fields and TPM identity fields from an X.509 certificate by re-parsing its raw
 * bytes with BouncyCastle. Both methods build OID/value pairs, look each field up by OID, and
 * return null for any field that is not found.
 */
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.X509;

namespace Torritix.Scv.Measurement.Common;

public static class EkCertificateHelper
{
    private const string TpmManufacturerOid = "2.23.133.2.1";
    private const string TpmModelOid = "2.23.133.2.2";
    private const string TpmVersionOid = "2.23.133.2.3";
    private const string CommonNameOid = "2.5.4.3";
    private const string CountryOid = "2.5.4.6";
    private const string OrganizationOid = "2.5.4.10";

    public static void ParseIssuerData(X509Certificate2 cert, out string? commonName, out string? organization, out string? country)
    {
        var certObj = new X509CertificateParser().ReadCertificate(cert.GetRawCertData());
        var valueList = certObj.IssuerDN.GetValueList().Cast<string>().ToList();
        var oidList = certObj.IssuerDN.GetOidList().Cast<Org.BouncyCastle.Asn1.DerObjectIdentifier>().ToList();

        // Zip pairs OIDs and values by position. A missing OID makes Find return a default pair
        // whose null Value gives null, and a repeated OID gives its first value.
        var kvPairs = oidList.Zip(valueList, (oid, value) => new KeyValuePair<string, string>(oid.Id, value)).ToList();

        commonName = kvPairs.Find(x => x.Key.Trim() == CommonNameOid).Value?.Trim();
        organization = kvPairs.Find(x => x.Key.Trim() == OrganizationOid).Value?.Trim();
        country = kvPairs.Find(x => x.Key.Trim() == CountryOid).Value?.Trim();
    }

    public static void ParseSubjectData(X509Certificate2 cert, out string? manufacturer, out string? model, out string? version)
    {
        var certObj = new X509CertificateParser().ReadCertificate(cert.GetRawCertData());
        var subjectAltNames = certObj.GetSubjectAlternativeNames();

        // Only the last element of the last subject alternative name entry is read. If that is
        // absent or not a string, the list is empty and all three outputs are null.
        var kvPairsSubjectAltNames = (subjectAltNames?.Cast<ArrayList>()?.LastOrDefault()?.Cast<object>()?.LastOrDefault() as string)
            ?.Split('+', ',')
            .Where(x => x.Split('=').Length > 1)
            .Select(x =>
            {
                // For "A=x+B=y" this yields (A,x) and (B,y); any text after a second '=' is
                // dropped.
                var parts = x.Split('=');

                return new KeyValuePair<string, string>(parts[0], parts[1]);
            })
            .ToList() ?? new List<KeyValuePair<string, string>>();

        manufacturer = kvPairsSubjectAltNames.Find(x => x.Key.Trim() == TpmManufacturerOid).Value?.Trim();
        model = kvPairsSubjectAltNames.Find(x => x.Key.Trim() == TpmModelOid).Value?.Trim();
        version = kvPairsSubjectAltNames.Find(x => x.Key.Trim() == TpmVersionOid).Value?.Trim();
    }
}
