// Stand-in for the secured component verification (SCV) server: the platform certificates it holds, one per
// service tag, and the nonces it handed out. A platform without a certificate has no SCV entitlement; only a
// caller of IssuePlatformCertificate (a test) gives it one.

using System.Collections.Concurrent;
using System.Security.Cryptography;
using CloudServices.Common;
using Newtonsoft.Json;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Torritix.Scv.Measurement;
using Torritix.Scv.Measurement.Interfaces;

namespace CloudServices.TrustedDevice
{
    public class ScvState : IStandInState
    {
        private readonly ConcurrentDictionary<string, string> platformCertificates = new(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentDictionary<string, byte[]> nonces = new(StringComparer.OrdinalIgnoreCase);
        private readonly AsymmetricCipherKeyPair issuerKey;

        public ScvState()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            issuerKey = generator.GenerateKeyPair();
        }

        /// <summary>
        /// Issues the platform certificate of a service tag: an X.509 attribute certificate that lists the
        /// platform's components (base64, as ExtractCertMeasurements reads it).
        /// </summary>
        public string IssuePlatformCertificate(string serviceTag, MeasuredComponents components)
        {
            var generator = new X509V2AttributeCertificateGenerator();
            var issuer = new X509Name("CN=Stand-in Platform Certificate Issuer");
            generator.SetHolder(new AttributeCertificateHolder(new X509Name("CN=" + serviceTag)));
            generator.SetIssuer(new AttributeCertificateIssuer(issuer));
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetNotBefore(DateTime.UtcNow.AddMinutes(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(10));
            generator.AddAttribute(new X509Attribute(ScvAttributeCertificateHelper.ComponentsOid, new DerUtf8String(JsonConvert.SerializeObject(components))));
            var certificate = generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", issuerKey.Private));
            var encoded = Convert.ToBase64String(certificate.GetEncoded());
            platformCertificates[serviceTag] = encoded;
            return encoded;
        }

        public string PlatformCertificate(string serviceTag) => serviceTag != null && platformCertificates.TryGetValue(serviceTag, out var c) ? c : null;

        public byte[] NewNonce(string serviceTag)
        {
            var nonce = RandomNumberGenerator.GetBytes(32);
            nonces[serviceTag] = nonce;
            return nonce;
        }

        /// <summary>The nonce handed out for the service tag; each is used once.</summary>
        public byte[] TakeNonce(string serviceTag) => nonces.TryRemove(serviceTag, out var nonce) ? nonce : null;
    }
}
