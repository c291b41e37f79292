using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using DaldeLix.Common;
using DaldeLix.Interfaces;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Plugin.DeviceManager.Common.Helpers;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Plugin.SecureStorage.Interfaces;
using DaldeLix.Security.Interfaces;
using Newtonsoft.Json;

namespace DaldeLix.Plugin.DeviceManager.Common
{
    /// <summary>
    /// What every device registration shares: the server and tenant it registers with, the registration
    /// record in secure storage (agent id, tenant id, identity certificate, tenant certificates, keys), the
    /// registration events, and the device-signed JWT built from that record.
    /// </summary>
    public abstract class DeviceRegistrationBase : IDeviceRegistration, IDisposable
    {
        /// <summary>How long a JWT is valid unless the context sets another lifetime.</summary>
        public static readonly TimeSpan DefaultTokenLifetime = TimeSpan.FromMinutes(10);

        /// <summary>The registration resource of a server unless ServiceRelativeUri names another.</summary>
        public const string DefaultServiceRelativeUri = "devreg/api/v1/device";

        private readonly ICertificateSigningRequestFactory _csrFactory;

        protected DeviceRegistrationBase(string serviceTag, ISecureDataStorageAsync secureStorage, ICertificateStore certificateStore,
            IDeviceProperties deviceProperties, ICommunicationProvider communicationProvider, IAgent agent, ILog log,
            ICertificateSigningRequestFactory csrFactory = null)
        {
            // Calls go out through the REST provider; a plain provider (server and certificate checks only) is
            // turned into one that keeps its server, verifier and TLS floor.
            ServerCommunicationProvider = communicationProvider as Communication.Rest.RestServiceProvider
                ?? CommunicationProviderFactory.CreateCommunicationProvider(communicationProvider, agent, log);
            ServiceTag = serviceTag;
            DeviceProperties = deviceProperties;
            Agent = agent;
            Log = log;
            SecureStorageHelper = new SecureStorageHelper(secureStorage, log, certificateStore);
            _csrFactory = csrFactory ?? new DaldeLix.Security.CertificateSigningRequestFactory();
        }

        public event EventHandler<ResponseEventArgs> RegistrationResponse;

        public ICommunicationProvider ServerCommunicationProvider { get; }

        public ITenantInfo TenantInfo { get; protected set; }

        public Uri BaseUri => new Uri(ServerCommunicationProvider.ServerInfo.ServerUrl);

        public Uri ServiceRelativeUri { get; set; }

        public Uri GatewayProxyRelativeUri { get; set; }

        public Guid AgentID { get; protected set; }

        public string TenantID { get; protected set; }

        public string ServiceTag { get; }

        public DeviceValidations DeviceValidations { get; protected set; }

        public string SignatureAlgorithm { get; set; } = JWTHeader.AlgRsaPKCS1256;

        public string AuthenticationSource { get; set; } = JWTHeader.AuthEmbeddedCertificate;

        public TimeSpan TokenLifetime { get; set; } = DefaultTokenLifetime;

        /// <summary>The server, as registration responses name it.</summary>
        protected string Server => ServerCommunicationProvider.ServerInfo.ServerUrl;

        protected IDeviceProperties DeviceProperties { get; }

        protected IAgent Agent { get; }

        protected ILog Log { get; }

        protected SecureStorageHelper SecureStorageHelper { get; }

        /// <summary>The key of the last signing request; the caller releases it when registration ends.</summary>
        protected RSA PrivateKey { get; set; }

        public ReregisterStatus RegisterEndpoint(ITenantInfo tenantInfo) => RegisterEndpoint(tenantInfo, false);

        public ReregisterStatus RegisterEndpoint() => RegisterEndpoint(TenantInfo, false);

        public abstract ReregisterStatus RegisterEndpoint(ITenantInfo tenantInfo, bool forceReregistration);

        /// <summary>
        /// A JWT signed with the device's registered key: header with the algorithm and the identity
        /// certificate (x5c) or its hash (x5t#S256), claims with agent, tenant, service tag, times and extras.
        /// </summary>
        public virtual string GetAuthorizationHeader(IDictionary<string, string> extraClaims = null)
        {
            // A device not registered yet registers first (under its tenant, else the default one); a JWT
            // is only ever signed with a registered key, otherwise the result is empty.
            var tenantInfo = TenantInfo ?? new DeviceManagerTenantInfo(DeviceManagerTenantInfo.DefaultTenantId);
            var tenant = tenantInfo.GetRegistryKeyUUIDComponent();
            var cert = SecureStorageHelper.LoadIdentityCertificate(BaseUri, tenant).Result;
            // NotNeeded: another caller registered meanwhile (under the same mutex), so the certificate is stored too
            if (cert == null && RegisterEndpoint(tenantInfo, false) is ReregisterStatus.Success or ReregisterStatus.NotNeeded)
            {
                cert = SecureStorageHelper.LoadIdentityCertificate(BaseUri, tenant).Result;
            }
            if (cert == null)
            {
                Log?.Error(LogPrefix(nameof(GetAuthorizationHeader)) + " - the device is not registered");
                return string.Empty;
            }
            if (AgentID == Guid.Empty)
            {
                // Registered before this start: what a registration sets is loaded, as RegisterEndpoint does
                TenantInfo = tenantInfo;
                AgentID = SecureStorageHelper.LoadAgentId(BaseUri, tenant).Result;
                TenantID = SecureStorageHelper.LoadTenantId(BaseUri, tenant).Result;
                DeviceValidations = SecureStorageHelper.LoadDeviceValidations(BaseUri, tenant).Result;
            }
            var header = new Dictionary<string, object> { ["alg"] = SignatureAlgorithm, ["typ"] = "JWT" };
            if (AuthenticationSource == JWTHeader.AuthSha256CertificateHash)
            {
                using (var sha = SHA256.Create())
                {
                    header[AuthenticationSource] = Base64Url(sha.ComputeHash(cert.RawData));
                }
            }
            else
            {
                header[JWTHeader.AuthEmbeddedCertificate] = new[] { Convert.ToBase64String(cert.RawData) };
            }
            var now = DateTimeOffset.UtcNow + SecureStorageHelper.LoadServerDateTimeOffset(BaseUri, tenant).Result;
            var claims = new Dictionary<string, object>
            {
                ["sub"] = AgentID.ToString(),
                ["tid"] = TenantID,
                ["st"] = ServiceTag,
                ["iat"] = now.ToUnixTimeSeconds(),
                ["nbf"] = now.ToUnixTimeSeconds(),
                ["exp"] = (now + TokenLifetime).ToUnixTimeSeconds()
            };
            foreach (var claim in extraClaims ?? new Dictionary<string, string>())
            {
                claims[claim.Key] = claim.Value;
            }
            var signingInput = Base64Url(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(header))) + "." +
                               Base64Url(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(claims)));
            return signingInput + "." + Base64Url(SignJwt(Encoding.ASCII.GetBytes(signingInput), tenant));
        }

        /// <summary>Signs a JWT with the tenant key pair kept at registration (RS256).</summary>
        protected virtual byte[] SignJwt(byte[] signingInput, string tenant)
        {
            using (var blob = SecureStorageHelper.LoadTenantPrivateKey(BaseUri, tenant).Result)
            using (var bytes = blob.ToDecryptedBytes(DataProtectionScope.LocalMachine))
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportCspBlob(bytes.Data);
                return rsa.SignData(signingInput, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }

        public IEnumerable<string> GetTenantCertificate()
        {
            var tenant = TenantInfo?.GetRegistryKeyUUIDComponent();
            if (string.IsNullOrWhiteSpace(tenant))
            {
                return Enumerable.Empty<string>();
            }
            return SecureStorageHelper.LoadTenantCertificate(BaseUri, tenant).Result.Cast<X509Certificate2>()
                .Select(c => Convert.ToBase64String(c.RawData)).ToList();
        }

        /// <summary>A new key pair and its PKCS#10 request; the key is kept in PrivateKey.</summary>
        protected ICertificateSigningRequest CreateCertificateSigningRequest(bool keepPemHeaders)
        {
            try
            {
                var csr = _csrFactory.Create("CN=" + (string.IsNullOrEmpty(ServiceTag) ? "device" : ServiceTag));
                PrivateKey?.Dispose();
                PrivateKey = csr.PrivateKey;
                return csr;
            }
            catch (Exception e)
            {
                Log?.Error(e, LogPrefix(nameof(CreateCertificateSigningRequest)) + " - failed");
                RaiseRegistrationEvent(new FailureRegistrationResponse(Server, DeviceManagerError.CsrFailed, e.Message, true));
                return null;
            }
        }

        /// <summary>The value of the registration request's authorization header: the tenant's API key.</summary>
        protected string CreateAuthHeader(ITenantInfo tenantInfo) => tenantInfo.TenantApiKey;

        /// <summary>The registration resource relative to the server.</summary>
        protected string GetUpdatedServiceUri() => (ServiceRelativeUri ?? new Uri(DefaultServiceRelativeUri, UriKind.Relative)).ToString();

        /// <summary>True when a registration for this server and tenant is stored with a certificate still valid.</summary>
        protected bool ValidServerSignedCertificate(Uri baseUri, string tenantId, out X509Certificate2 certificate)
        {
            certificate = SecureStorageHelper.LoadIdentityCertificate(baseUri, tenantId).Result;
            return certificate != null && certificate.NotAfter > DateTime.Now && certificate.NotBefore <= DateTime.Now
                   && SecureStorageHelper.LoadAgentId(baseUri, tenantId).Result != Guid.Empty;
        }

        /// <summary>
        /// Stores what the server returned with the device keys: the tenant key pair is the key of the signing
        /// request (or, for a TPM registration, the TPM keys are given). Raises the success event.
        /// </summary>
        protected bool StoreRegistrationResponse(string deviceUUID, string tenantUUID, string identityCert, IEnumerable<string> tenantPublicCerts,
            DeviceValidations deviceValidations, Security.SecureByteArray rkTpmPublicKey = null, Security.SecureByteArray rkTpmPrivateKey = null,
            Security.SecureByteArray ekTpmPublicKey = null, Security.SecureByteArray encTpmPublicKey = null, Security.SecureByteArray encTpmPrivateKey = null,
            string ekEccTpmCert = null, TimeSpan serverDateTimeOffset = default)
        {
            var tenant = TenantInfo.GetRegistryKeyUUIDComponent();
            var tenantCerts = new X509Certificate2Collection();
            foreach (var cert in tenantPublicCerts ?? Enumerable.Empty<string>())
            {
                tenantCerts.Add(new X509Certificate2(Convert.FromBase64String(StripToBase64Only(cert))));
            }
            var rsa = PrivateKey as RSACryptoServiceProvider;
            using (var identity = new X509Certificate2(Convert.FromBase64String(StripToBase64Only(identityCert))))
            using (var publicKey = new Security.SecureByteArray(rsa?.ExportCspBlob(false) ?? Convert.FromBase64String(StripToBase64Only(identityCert))))
            using (var privateKey = new Security.SecureByteArray(rsa?.ExportCspBlob(true) ?? new byte[] { 0 }))
            {
                var stored = SecureStorageHelper.Store(BaseUri, tenant, identity, Guid.Parse(deviceUUID), tenantUUID, publicKey, privateKey, tenantCerts,
                    deviceValidations, rkTpmPublicKey, rkTpmPrivateKey, ekTpmPublicKey, encTpmPublicKey, encTpmPrivateKey, ekEccTpmCert, serverDateTimeOffset).Result;
                if (!stored)
                {
                    RaiseRegistrationEvent(new FailureRegistrationResponse(Server, DeviceManagerError.RegistrationStoreFailure, "The registration could not be stored", true));
                    return false;
                }
            }
            AgentID = Guid.Parse(deviceUUID);
            TenantID = tenantUUID;
            DeviceValidations = deviceValidations;
            RaiseRegistrationEvent(new SuccessRegistrationResponse(Server, AgentID, TenantID, false));
            return true;
        }

        protected void RaiseRegistrationEvent(IRegistrationResponse registrationResponse)
        {
            try
            {
                RegistrationResponse?.Invoke(this, new ResponseEventArgs { Response = registrationResponse });
            }
            catch (Exception e)
            {
                Log?.Error(e, LogPrefix(nameof(RaiseRegistrationEvent)) + " - a listener failed");
            }
        }

        /// <summary>One mutex name per server and tenant, so registrations of one pair never overlap.</summary>
        protected string CreateMutexName() =>
            "Global\\DaldeLixDeviceRegistration_" + CommonFunctionality.UniqueRecordName(BaseUri, TenantInfo.GetRegistryKeyUUIDComponent());

        protected string LogPrefix(string method) => $"{GetType().Name}.{method}";

        /// <summary>A tenant with a name is taken as the registration's tenant; anything else fails the registration.</summary>
        protected bool IsTenantInfoValid(ITenantInfo tenantInfo)
        {
            if (string.IsNullOrWhiteSpace(tenantInfo?.TenantName))
            {
                Log?.Error(LogPrefix(nameof(IsTenantInfoValid)) + " - no tenant name");
                RaiseRegistrationEvent(new FailureRegistrationResponse(string.IsNullOrWhiteSpace(Server) ? "unknown" : Server,
                    DeviceManagerError.TenantInfoFailure, "Invalid tenant information", (long)TenantInfoFailure.TenantNameInvalid, false));
                return false;
            }
            TenantInfo = tenantInfo;
            return true;
        }

        /// <summary>The base64 body of a PEM text (header, footer and line breaks removed).</summary>
        protected static string StripToBase64Only(string pem) =>
            string.Concat((pem ?? string.Empty).Split('\n').Select(l => l.Trim()).Where(l => !l.StartsWith("-----", StringComparison.Ordinal)));

        protected static string Base64Url(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                PrivateKey?.Dispose();
                PrivateKey = null;
                SecureStorageHelper.Dispose();
            }
        }
    }
}
