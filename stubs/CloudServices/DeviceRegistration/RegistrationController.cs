// Stand-in for the device registration server the device manager plug-ins (006, 007) call over HTTPS:
// - legacy: POST devreg/api/v1/device {tenantId, csr, serviceTag, deviceAttribs} -> {deviceUUID, tenantUUID,
//   identityCert, tenantPublicCert[]}, the identity certificate issued by the server's CA for the key of the CSR;
// - TPM: POST devicesvc/api/v1/challenge {tenantId, serviceTag, ekPublic, ekCert, rkPublic} (TPM2B_PUBLIC, base64)
//   -> {challengeId, cipherChallenge, cipherRandomSeed, integrityHmac}, a credential only the TPM holding that EK
//   and registration key can activate (the EK certificate, when sent, must chain to a TPM manufacturer CA of the
//   setting and carry the EK); then POST devicesvc/api/v2/register {challengeId, credential, tenantId, serviceTag,
//   encPublic, deviceAttribs} -> the legacy answer plus deviceValidations, the identity certificate issued for the
//   registration key (with the installed-component flags when the device attributes are sent). A wrong
//   credential, an unknown or used challenge are refused (400 {message}). The same two
//   also answer on 083's default paths devreg/api/v1/challenge and devreg/api/v1/register.
// The tenant's API key (authorization header) is not checked: the stand-in keeps no tenant accounts.
// GET devreg/api/standin/certificates gives the CA and TLS certificates (stand-in administration, for pinning).

using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Torritix.Scv.Measurement;
using Tpm2Lib;
using static CloudServices.DeviceRegistration.RegistrationState;

namespace CloudServices.DeviceRegistration
{
    [ApiController]
    public class RegistrationController(RegistrationState state) : ControllerBase
    {
        public class DeviceRequest
        {
            [JsonProperty("tenantId")] public string TenantId { get; set; }
            [JsonProperty("csr")] public string Csr { get; set; }
            [JsonProperty("serviceTag")] public string ServiceTag { get; set; }
            [JsonProperty("deviceAttribs")] public string DeviceAttribs { get; set; }
        }

        public class ChallengeRequest
        {
            [JsonProperty("tenantId")] public string TenantId { get; set; }
            [JsonProperty("serviceTag")] public string ServiceTag { get; set; }
            [JsonProperty("ekPublic")] public string EkPublic { get; set; }
            [JsonProperty("ekCert")] public string EkCert { get; set; }
            [JsonProperty("rkPublic")] public string RkPublic { get; set; }
        }

        public class RegisterRequest
        {
            [JsonProperty("challengeId")] public string ChallengeId { get; set; }
            [JsonProperty("credential")] public string Credential { get; set; }
            [JsonProperty("tenantId")] public string TenantId { get; set; }
            [JsonProperty("serviceTag")] public string ServiceTag { get; set; }
            [JsonProperty("encPublic")] public string EncPublic { get; set; }
            [JsonProperty("deviceAttribs")] public string DeviceAttribs { get; set; }
        }

        [HttpPost("devreg/api/v1/device")]
        public IActionResult RegisterDevice([FromBody] DeviceRequest request)
        {
            if (string.IsNullOrWhiteSpace(request?.TenantId) || string.IsNullOrWhiteSpace(request.ServiceTag) || string.IsNullOrWhiteSpace(request.Csr))
                return Refuse("tenantId, serviceTag and csr are required");
            CertificateRequest csr;
            try
            {
                csr = CertificateRequest.LoadSigningRequest(Convert.FromBase64String(request.Csr), HashAlgorithmName.SHA256);
            }
            catch (Exception e) when (e is FormatException or CryptographicException)
            {
                return Refuse("the csr is not a signed PKCS#10 request");
            }
            var (deviceId, tenantId, identity, tenantCerts) = Register(request.TenantId, request.ServiceTag, csr.PublicKey);
            return Ok(new { deviceUUID = deviceId, tenantUUID = tenantId, identityCert = identity, tenantPublicCert = tenantCerts });
        }

        [HttpPost("devicesvc/api/v1/challenge")]
        [HttpPost("devreg/api/v1/challenge")]
        public IActionResult IssueChallenge([FromBody] ChallengeRequest request)
        {
            if (string.IsNullOrWhiteSpace(request?.TenantId) || string.IsNullOrWhiteSpace(request.ServiceTag))
                return Refuse("tenantId and serviceTag are required");
            byte[] ekBytes, rkBytes, ekCert;
            TpmPublic ekPublic, rkPublic;
            try
            {
                ekBytes = Convert.FromBase64String(request.EkPublic ?? string.Empty);
                rkBytes = Convert.FromBase64String(request.RkPublic ?? string.Empty);
                ekCert = Convert.FromBase64String(request.EkCert ?? string.Empty);
                ekPublic = Marshaller.FromTpmRepresentation<TpmPublic>(ekBytes);
                rkPublic = Marshaller.FromTpmRepresentation<TpmPublic>(rkBytes);
            }
            catch (Exception e) when (e is FormatException or ArgumentException or IOException or InvalidCastException)
            {
                return Refuse("ekPublic and rkPublic must be TPM2B_PUBLIC structures (base64)");
            }

            var validations = DeviceValidations.EkRsaCertMissing;
            if (ekCert.Length > 0)
            {
                if (!EkCertificateHolds(ekCert, ekPublic))
                    return Refuse("the endorsement key certificate is not issued by a known TPM manufacturer for this endorsement key");
                validations = DeviceValidations.EkRsaCertMatch | DeviceValidations.CertificateRsa;
            }

            var credential = Tpm.EncryptChallenge(ekPublic, rkPublic, out var cipherChallenge, out var cipherRandomSeed, out var integrityHmac);
            if (credential.Length == 0)
                return Refuse("no credential can be made for this endorsement key");
            var id = state.AddChallenge(new IssuedChallenge(credential, request.TenantId, request.ServiceTag, ekBytes, rkBytes, validations));
            return Ok(new
            {
                challengeId = id,
                cipherChallenge = Convert.ToBase64String(cipherChallenge),
                cipherRandomSeed = Convert.ToBase64String(cipherRandomSeed),
                integrityHmac = Convert.ToBase64String(integrityHmac)
            });
        }

        [HttpPost("devicesvc/api/v2/register")]
        [HttpPost("devreg/api/v1/register")]
        public IActionResult RegisterTpm([FromBody] RegisterRequest request)
        {
            var challenge = state.TakeChallenge(request?.ChallengeId);
            if (challenge == null)
                return Refuse("unknown or answered challenge");
            byte[] credential;
            try
            {
                credential = Convert.FromBase64String(request.Credential ?? string.Empty);
            }
            catch (FormatException)
            {
                credential = [];
            }
            if (!CryptographicOperations.FixedTimeEquals(credential, challenge.Credential) ||
                !string.Equals(request.TenantId, challenge.TenantId, StringComparison.OrdinalIgnoreCase) || request.ServiceTag != challenge.ServiceTag)
                return Refuse("the credential does not answer the challenge");

            var rkPublic = Marshaller.FromTpmRepresentation<TpmPublic>(challenge.RkPublic);
            var exponent = ((RsaParms)rkPublic.parameters).exponent;
            using var rk = RSA.Create(new RSAParameters
            {
                Modulus = ((Tpm2bPublicKeyRsa)rkPublic.unique).buffer,
                Exponent = new BigInteger(exponent == 0 ? 65537 : exponent).ToByteArray(true, true)
            });
            var (deviceId, tenantId, identity, tenantCerts) = Register(challenge.TenantId, challenge.ServiceTag, new PublicKey(rk));
            var validations = challenge.Validations | DeviceValidations.TpmActivateCredential | DeviceValidations.CertificateTenantId |
                              (state.FirstRegistration(challenge.EkPublic) ? DeviceValidations.InitialRegistration : DeviceValidations.EkMatchesPreviousRegistration);
            // The agent's device manager registers with the device's attributes: its installer, policy, device manager
            // and event processor are the ones the secured component verification needs.
            if (!string.IsNullOrWhiteSpace(request.DeviceAttribs))
                validations |= DeviceValidations.AppInstallerVerified | DeviceValidations.GlobalPolicyInstalled |
                               DeviceValidations.DeviceManagerInstalled | DeviceValidations.EventProcessorInstalled;
            return Ok(new
            {
                deviceUUID = deviceId, tenantUUID = tenantId, identityCert = identity, tenantPublicCert = tenantCerts,
                deviceValidations = (int)validations
            });
        }

        /// <summary>Stand-in administration, no call of the real server: the CA and TLS certificates (DER, base64).</summary>
        [HttpGet("devreg/api/standin/certificates")]
        public IActionResult Certificates() => Ok(new
        {
            ca = Convert.ToBase64String(Ca.RawData),
            server = Convert.ToBase64String(ServerCertificate.RawData)
        });

        /// <summary>
        /// The device's identity certificate for the key (subject: device id, tenant id, service tag), its ids and
        /// the tenant's certificate chain.
        /// </summary>
        private (string DeviceId, string TenantId, string Identity, string[] TenantCerts) Register(string tenantName, string serviceTag, PublicKey key)
        {
            var tenant = state.Tenant(tenantName);
            var deviceId = state.DeviceId(tenantName, serviceTag);
            var subject = new X500DistinguishedNameBuilder();
            subject.AddCommonName(deviceId);
            subject.AddOrganizationalUnitName(tenant.Uuid);
            subject.Add("2.5.4.5", serviceTag); // serialNumber
            var request = new CertificateRequest(subject.Build(), key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
            var identity = Issue(request, TimeSpan.FromDays(365));
            return (deviceId, tenant.Uuid, Convert.ToBase64String(identity.RawData),
                [Convert.ToBase64String(tenant.Certificate.RawData), Convert.ToBase64String(Ca.RawData)]);
        }

        /// <summary>The EK certificate chains to a TPM manufacturer CA of the setting and holds this EK's public key.</summary>
        private bool EkCertificateHolds(byte[] ekCert, TpmPublic ekPublic)
        {
            try
            {
                using var certificate = X509CertificateLoader.LoadCertificate(ekCert);
                using var key = certificate.GetRSAPublicKey();
                using var chain = new X509Chain();
                chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
                chain.ChainPolicy.CustomTrustStore.AddRange(state.EkCaCertificates().ToArray());
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                return key != null && key.ExportParameters(false).Modulus.AsSpan().SequenceEqual(((Tpm2bPublicKeyRsa)ekPublic.unique).buffer) &&
                       chain.Build(certificate);
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        private BadRequestObjectResult Refuse(string message) => BadRequest(new { message });
    }
}
