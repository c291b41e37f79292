// Stand-in ME firmware validation server: the sealing key and the ME firmware regions of a platform, and the
// validation of the sealed region hashes against the reference image, answered as signed JSON (see
// TrustedDeviceState). Every request must carry the device's bearer token; its issuer is not checked here.

using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace CloudServices.TrustedDevice
{
    [ApiController]
    public class MeController : ControllerBase
    {
        private const int MaximumClientNonceLength = 32;
        private readonly TrustedDeviceState _state;

        public MeController(TrustedDeviceState state)
        {
            _state = state;
        }

        public class HashInfo
        {
            [JsonProperty("symmetricKeyAndNonce")] public string SymmetricKeyAndNonce { get; set; }
            [JsonProperty("symmetricKeySize")] public int SymmetricKeySize { get; set; }
            [JsonProperty("symmetricIvSize")] public int SymmetricIvSize { get; set; }
            [JsonProperty("hashes")] public string Hashes { get; set; }
            [JsonProperty("gcmTag")] public string GcmTag { get; set; }
        }

        public class ValidationRequest
        {
            [JsonProperty("clientNonce")] public string ClientNonce { get; set; }
            [JsonProperty("wrappingKeyId")] public string WrappingKeyId { get; set; }
            [JsonProperty("firmwareId")] public string FirmwareId { get; set; }
            [JsonProperty("hashInfo")] public HashInfo HashInfo { get; set; }
        }

        /// <summary>The wrapping key (PEM) and the ME firmware with its regions; 404 for an unknown platform.</summary>
        [HttpGet("mefwsvc/api/v2/servicetag/{serviceTag}/biosimage/{imageId}/biosversion/{biosVersion}/regions")]
        public IActionResult Regions(string serviceTag, string imageId, string biosVersion)
        {
            if (!Authorized())
                return Unauthorized();
            var image = _state.Image(imageId, biosVersion);
            if (image == null)
                return NotFound();
            return Ok(new
            {
                cryptoInfo = new { wrappingKeyId = _state.MeKeyId, wrappingKeyValue = _state.MeKey.ExportSubjectPublicKeyInfoPem() },
                firmwareInfoList = new[]
                {
                    new
                    {
                        firmwareId = TrustedDeviceState.MeFirmwareId,
                        regionInfoList = TrustedDeviceState.MeRegions(image.Length)
                            .Select(r => new { name = r.Name, subName = r.SubName, startAddress = r.Offset, size = r.Length })
                    }
                }
            });
        }

        /// <summary>
        /// Opens the sealed hashes with the additional authenticated data rebuilt from the request and compares
        /// them with the reference image's (regions in name order, as the client measures them). The answer is the
        /// payload JSON (Base64) and its RSA-SHA256 signature with the signing certificate.
        /// </summary>
        [HttpPost("mefwsvc/api/v3/servicetag/{serviceTag}/biosimage/{imageId}/biosversion/{biosVersion}/validate")]
        public IActionResult Validate(string serviceTag, string imageId, string biosVersion, [FromBody] ValidationRequest request)
        {
            if (!Authorized())
                return Unauthorized();
            var image = _state.Image(imageId, biosVersion);
            if (image == null)
                return NotFound();
            if (request?.HashInfo == null || request.WrappingKeyId != _state.MeKeyId || request.FirmwareId != TrustedDeviceState.MeFirmwareId ||
                string.IsNullOrWhiteSpace(request.ClientNonce))
                return BadRequest();

            var regions = TrustedDeviceState.MeRegions(image.Length)
                .OrderBy(r => r.Name, StringComparer.OrdinalIgnoreCase).ThenBy(r => r.SubName, StringComparer.OrdinalIgnoreCase);
            var expected = TrustedDeviceState.Hashes(image, regions);
            var info = request.HashInfo;
            var hashes = TrustedDeviceState.Unseal(_state.MeKey, FromBase64(info.SymmetricKeyAndNonce), FromBase64(info.Hashes),
                FromBase64(info.GcmTag), Encoding.UTF8.GetBytes(Aad(serviceTag, imageId, biosVersion, request)), info.SymmetricKeySize);

            var payload = JsonConvert.SerializeObject(new
            {
                serviceTag,
                firmwareId = request.FirmwareId,
                nonce = request.ClientNonce,
                serverTimestamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ", CultureInfo.InvariantCulture),
                verificationResult = hashes != null && hashes.AsSpan().SequenceEqual(expected)
            });
            var payloadBytes = Encoding.UTF8.GetBytes(payload);
            using var key = _state.SigningCertificate.GetRSAPrivateKey();
            var signature = key.SignData(payloadBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            return Ok(new
            {
                Base64EncodedPayloadJsonBytes = Convert.ToBase64String(payloadBytes),
                Signature = new
                {
                    alg = "SHA256",
                    padding = "PKCS1",
                    value = Convert.ToBase64String(signature),
                    x509 = Convert.ToBase64String(_state.SigningCertificate.RawData)
                }
            });
        }

        /// <summary>The additional authenticated data as the client builds it (MECryptoHelper, sizes filled in by the driver).</summary>
        private static string Aad(string serviceTag, string imageId, string biosVersion, ValidationRequest request)
        {
            var nonce = request.ClientNonce.Length > MaximumClientNonceLength ? request.ClientNonce[..MaximumClientNonceLength] : request.ClientNonce;
            nonce = Convert.ToBase64String(Encoding.UTF8.GetBytes(nonce)).TrimEnd('=');
            return $"serviceTag={serviceTag},biosImageId={imageId},biosImageVersion={biosVersion},clientNonce={nonce}," +
                   $"wrappingKeyId={request.WrappingKeyId},firmwareId={request.FirmwareId}," +
                   $"symmetricKeySize={request.HashInfo.SymmetricKeySize},symmetricIvSize={request.HashInfo.SymmetricIvSize}";
        }

        private bool Authorized()
        {
            var header = Request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ", StringComparison.Ordinal) && header.Length > "Bearer ".Length;
        }

        private static byte[] FromBase64(string value)
        {
            try
            {
                return Convert.FromBase64String(value ?? string.Empty);
            }
            catch (FormatException)
            {
                return [];
            }
        }
    }
}
