/*
 * Writes measured components into a base64 PKCS#10 request and reads them back out of such
 * requests and out of base64 attribute certificates. BuildCsr parses the TPM2B_PUBLIC key into an
 * RSA SubjectPublicKeyInfo and stores the components JSON and the raw key bytes under the two
 * OIDs. ExtractCsrMeasurements and ExtractCertMeasurements read those same OIDs back. On the
 * parse, cast, IO and JSON errors they filter for, they return an empty MeasuredComponents.
 * ExtractTpmCertMeasurements fills TpmHolder and TpmTarget from the EK certificates already in the
 * components.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.X509;
using Torritix.Scv.Measurement.Common;
using Torritix.Scv.Measurement.Interfaces;
using Tpm2Lib;

namespace Torritix.Scv.Measurement
{
    /// <summary>
    /// The measured components travel as a PKCS#10 request (the device's measurements) and as an X.509 attribute
    /// certificate (the platform certificate). Both carry the components as JSON in the attribute ComponentsOid;
    /// the request also carries the SCV key (the TPM's DDID, TPM2B_PUBLIC) in ScvPublicKeyOid and as its RSA
    /// subject key. The request is not self-signed: the TPM signs a digest of it (CreateSignedDigest).
    /// </summary>
    public class ScvAttributeCertificateHelper : IScvAttributeCertificateHelper
    {
        /// <summary>UUID-based OIDs (arc 2.25) of the two attributes.</summary>
        public const string ComponentsOid = "2.25.239117443125069582838461442404542307101";
        public const string ScvPublicKeyOid = "2.25.239117443125069582838461442404542307102";

        /// <summary>
        /// In TPM 2.0 an RSA exponent of 0 in the public area means the default 65537, so that
        /// value is substituted.
        /// </summary>
        private const uint DefaultRsaExponent = 65537;

        public string BuildCsr(MeasuredComponents components, byte[] scvPublicKey)
        {
            if (components == null)
            {
                throw new ArgumentNullException(nameof(components));
            }
            if (scvPublicKey == null || scvPublicKey.Length == 0)
            {
                throw new ArgumentException("The SCV public key is missing", nameof(scvPublicKey));
            }

            // The key must be an RSA TPM2B_PUBLIC; any other key type fails the casts below with
            // InvalidCastException, which this method does not catch.
            var tpmPublic = Marshaller.FromTpmRepresentation<TpmPublic>(scvPublicKey);
            var exponent = ((RsaParms)tpmPublic.parameters).exponent;
            var modulus = ((Tpm2bPublicKeyRsa)tpmPublic.unique).buffer;
            // Sign 1 makes the modulus positive even when its top bit is set.
            var rsaKey = new RsaPublicKeyStructure(new BigInteger(1, modulus), BigInteger.ValueOf(exponent == 0 ? DefaultRsaExponent : exponent));
            var keyInfo = new SubjectPublicKeyInfo(new AlgorithmIdentifier(PkcsObjectIdentifiers.RsaEncryption, DerNull.Instance), rsaKey);

            // The subject comes from the first system component's serial: "ABC123" gives
            // CN=ABC123, while a missing, empty or whitespace serial gives CN=SCV.
            var serial = components.System.FirstOrDefault()?.Serial;
            var subject = new X509Name("CN=" + (string.IsNullOrWhiteSpace(serial) ? "SCV" : serial));
            // ExtractCsrMeasurements reads these two attributes back by OID, so the OIDs and value
            // types here must stay in step with it.
            var attributes = new DerSet(
                new AttributePkcs(new DerObjectIdentifier(ComponentsOid), new DerSet(new DerUtf8String(JsonConvert.SerializeObject(components)))),
                new AttributePkcs(new DerObjectIdentifier(ScvPublicKeyOid), new DerSet(new DerOctetString(scvPublicKey))));
            // The signature bit string is left empty, and only the SHA-256 with RSA algorithm is
            // named.
            var request = new CertificationRequest(new CertificationRequestInfo(subject, keyInfo, attributes),
                new AlgorithmIdentifier(PkcsObjectIdentifiers.Sha256WithRsaEncryption, DerNull.Instance), new DerBitString(Array.Empty<byte>()));
            return Convert.ToBase64String(request.GetDerEncoded());
        }

        /// <summary>
        /// The TPM's identity as a platform certificate names it: the issuer and serial number of the EK
        /// certificates, the RSA one as holder and the ECC one as target.
        /// </summary>
        public void ExtractTpmCertMeasurements(MeasuredComponents components)
        {
            if (components == null)
            {
                throw new ArgumentNullException(nameof(components));
            }

            // A missing EK certificate or an unmatched algorithm makes ToTpmComponent return null,
            // and ?? then keeps the value already in TpmHolder or TpmTarget.
            components.TpmHolder = ToTpmComponent(components.TPM.FirstOrDefault(c => c.PublicKeyAlgorithm == ComponentInspector.RsaPublicKeyAlgorithm)) ?? components.TpmHolder;
            components.TpmTarget = ToTpmComponent(components.TPM.FirstOrDefault(c => c.PublicKeyAlgorithm == ComponentInspector.EccPublicKeyAlgorithm)) ?? components.TpmTarget;
        }

        public MeasuredComponents ExtractCsrMeasurements(string csr)
        {
            try
            {
                var info = CertificationRequest.GetInstance(Asn1Object.FromByteArray(Convert.FromBase64String(csr))).GetCertificationRequestInfo();
                var result = new MeasuredComponents();
                // A request without attributes yields an empty enumeration and so an empty result.
                foreach (var attribute in info.Attributes?.OfType<Asn1Encodable>().Select(AttributePkcs.GetInstance) ?? Enumerable.Empty<AttributePkcs>())
                {
                    // Only the first value of each attribute is read.
                    var value = attribute.AttrValues[0];
                    if (attribute.AttrType.Id == ComponentsOid)
                    {
                        // The components attribute replaces the whole result, so the key read from
                        // an earlier ScvPublicKeyOid attribute is saved and restored, keeping it
                        // whatever the attribute order.
                        var scvPublicKey = result.ScvPublicKey;
                        // JSON "null" gives a null object, which is replaced by an empty one.
                        result = JsonConvert.DeserializeObject<MeasuredComponents>(DerUtf8String.GetInstance(value).GetString()) ?? new MeasuredComponents();
                        result.ScvPublicKey = scvPublicKey;
                    }
                    else if (attribute.AttrType.Id == ScvPublicKeyOid)
                    {
                        result.ScvPublicKey = Asn1OctetString.GetInstance(value).GetOctets();
                    }
                }

                return result;
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is InvalidCastException || ex is System.IO.IOException || ex is JsonException)
            {
                // Only the exception types in the filter are turned into an empty result; any
                // other exception propagates.
                return new MeasuredComponents();
            }
        }

        public MeasuredComponents ExtractCertMeasurements(string cert)
        {
            try
            {
                var certificate = new X509V2AttributeCertificate(Convert.FromBase64String(cert));
                var attribute = certificate.GetAttributes(ComponentsOid).FirstOrDefault();
                // An absent components attribute leaves json null, and the method returns an empty
                // MeasuredComponents.
                var json = attribute == null ? null : DerUtf8String.GetInstance(attribute.GetValues()[0]).GetString();
                return (json == null ? null : JsonConvert.DeserializeObject<MeasuredComponents>(json)) ?? new MeasuredComponents();
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is InvalidCastException || ex is System.IO.IOException || ex is JsonException)
            {
                return new MeasuredComponents();
            }
        }

        private static TpmComponent ToTpmComponent(CertificateComponent certificate)
        {
            if (certificate?.EKCertificate == null || certificate.EKCertificate.Length == 0)
            {
                return null;
            }

            // The X509Certificate2 is disposed once the issuer parts are read.
            using (var x509 = new X509Certificate2(certificate.EKCertificate))
            {
                EkCertificateHelper.ParseIssuerData(x509, out var commonName, out var organization, out var country);
                // The comparison needs strings: a name part the issuer lacks is empty
                return new TpmComponent
                {
                    CommonName = commonName ?? string.Empty, OrganizationName = organization ?? string.Empty, CountryName = country ?? string.Empty,
                    Serial = certificate.Serial ?? string.Empty
                };
            }
        }
    }
}
