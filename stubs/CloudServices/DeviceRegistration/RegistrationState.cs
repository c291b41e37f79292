// Stand-in for the device registration server: its certificate authority (made at start; it issues the server's
// TLS certificate for a fixed key, the tenants' certificates and the devices' identity certificates), the tenants
// and devices it registered and the challenges it handed out, all in memory. The TPM manufacturer CAs whose endorsement key
// certificates it accepts are the certificate files of the setting DeviceRegistration:EkCaCertificates.

using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using CloudServices.Common;

namespace CloudServices.DeviceRegistration
{
    public class RegistrationState(IConfiguration configuration) : IStandInState
    {
        /// <summary>A challenge handed out: the credential the device's TPM must recover, and what it was made for.</summary>
        public record IssuedChallenge(byte[] Credential, string TenantId, string ServiceTag, byte[] EkPublic, byte[] RkPublic, DeviceValidations Validations);

        /// <summary>The validations the server reports (the flags of 083's DeviceValidations it sets).</summary>
        [Flags]
        public enum DeviceValidations
        {
            None = 0,
            TpmActivateCredential = 0b100,
            EkRsaCertMatch = 0b10_0000,
            InitialRegistration = 0b100_0000,
            EkMatchesPreviousRegistration = 0b1000_0000,
            EkRsaCertMissing = 0b1_0000_0000,
            CertificateTenantId = 0b10_0000_0000,
            CertificateRsa = 0b100_0000_0000,
            AppInstallerVerified = 0b1000_0000_0000,
            GlobalPolicyInstalled = 0b1_0000_0000_0000,
            DeviceManagerInstalled = 0b10_0000_0000_0000,
            EventProcessorInstalled = 0b100_0000_0000_0000
        }

        private static readonly Lazy<X509Certificate2> LazyCa = new(() =>
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=Device Registration Stand-in CA", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
            return request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10));
        });

        /// <summary>
        /// The TLS key is the fixed one of tls-key.pem beside the stand-in (a test key), so that devices can pin it
        /// across starts (041's sample policy does); its certificate is issued at start.
        /// </summary>
        private static readonly Lazy<X509Certificate2> LazyServer = new(() =>
        {
            var key = RSA.Create();
            key.ImportFromPem(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "DeviceRegistration", "tls-key.pem")));
            var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("localhost");
            names.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension([new Oid("1.3.6.1.5.5.7.3.1")], false));
            return Issue(request, TimeSpan.FromDays(365)).CopyWithPrivateKey(key);
        });

        private readonly ConcurrentDictionary<string, (string Uuid, X509Certificate2 Certificate)> tenants = new(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentDictionary<string, string> devices = new(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentDictionary<string, bool> endorsementKeys = new();
        private readonly ConcurrentDictionary<string, IssuedChallenge> challenges = new();

        /// <summary>The CA (with its private key) that issues every certificate of the server.</summary>
        public static X509Certificate2 Ca => LazyCa.Value;

        /// <summary>The server's TLS certificate (localhost and 127.0.0.1), issued by the CA.</summary>
        public static X509Certificate2 ServerCertificate => LazyServer.Value;

        /// <summary>A certificate for the request's subject and key, issued by the CA.</summary>
        public static X509Certificate2 Issue(CertificateRequest request, TimeSpan lifetime)
        {
            request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(Ca, true, false));
            return request.Create(Ca, DateTimeOffset.UtcNow.AddMinutes(-5), DateTimeOffset.UtcNow + lifetime, RandomNumberGenerator.GetBytes(12));
        }

        /// <summary>The tenant of the name: its id and its certificate, made at its first registration.</summary>
        public (string Uuid, X509Certificate2 Certificate) Tenant(string name) => tenants.GetOrAdd(name, n =>
        {
            using var key = RSA.Create(2048);
            var uuid = Guid.NewGuid().ToString();
            var request = new CertificateRequest(new X500DistinguishedName($"CN={uuid}, O={n}"), key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return (uuid, Issue(request, TimeSpan.FromDays(3650)));
        });

        /// <summary>The device id of a service tag in a tenant; a device registering again keeps its id.</summary>
        public string DeviceId(string tenantName, string serviceTag) => devices.GetOrAdd(tenantName + "/" + serviceTag, _ => Guid.NewGuid().ToString());

        /// <summary>True the first time an endorsement key registers.</summary>
        public bool FirstRegistration(byte[] ekPublic) => endorsementKeys.TryAdd(Convert.ToBase64String(SHA256.HashData(ekPublic)), true);

        public string AddChallenge(IssuedChallenge challenge)
        {
            var id = Guid.NewGuid().ToString();
            challenges[id] = challenge;
            return id;
        }

        /// <summary>The challenge of the id; each is answered once.</summary>
        public IssuedChallenge TakeChallenge(string id) => id != null && challenges.TryRemove(id, out var challenge) ? challenge : null;

        /// <summary>The TPM manufacturer CAs of the setting, read at each use (a software TPM writes its CA when it is first used).</summary>
        public List<X509Certificate2> EkCaCertificates() =>
            (configuration.GetSection("DeviceRegistration:EkCaCertificates").Get<string[]>() ?? [])
            .Where(File.Exists)
            .Select(f => X509CertificateLoader.LoadCertificate(File.ReadAllBytes(f)))
            .ToList();
    }
}
