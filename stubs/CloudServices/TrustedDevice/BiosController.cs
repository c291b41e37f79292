// Stand-in BIOS attestation server: the region list of a platform, the validation of sealed measurements against
// the reference image, the released versions and the advisories (CVE) of a BIOS. The answers are computed from
// the request and the reference images (see TrustedDeviceState). Every request must carry the device's bearer
// token (Authorization: Bearer ...); its issuer, the device registration, is not checked here.

using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace CloudServices.TrustedDevice
{
    [ApiController]
    public class BiosController : ControllerBase
    {
        /// <summary>Template of the additional authenticated data the client fills in (BiosAbstractLayer).</summary>
        public const string AadTemplate =
            "imageId={imageId},biosVersion={biosVersion},serviceTag={serviceTag},hardwareId={hardwareId},apiVersion={apiVersion}," +
            "publicKeyHash={publicKeyHash},timeStamp={timeStamp},biosId={biosId}";

        private const int BiosId = 1;
        private readonly TrustedDeviceState _state;

        public BiosController(TrustedDeviceState state)
        {
            _state = state;
        }

        public class BiosInformation
        {
            [JsonProperty("imageId")] public string ImageId { get; set; }
            [JsonProperty("biosVersion")] public string BiosVersion { get; set; }
            [JsonProperty("serviceTag")] public string ServiceTag { get; set; }
        }

        public class RegionDescriptor
        {
            [JsonProperty("addressOffset")] public ulong AddressOffset { get; set; }
            [JsonProperty("regionLength")] public ulong RegionLength { get; set; }
        }

        public class InformationResponse
        {
            [JsonProperty("biosId")] public int BiosId { get; set; }
            [JsonProperty("biosStartAddress")] public ulong BiosStartAddress { get; set; }
            [JsonProperty("hashType")] public int HashType { get; set; }
            [JsonProperty("singleHash")] public bool SingleHash { get; set; }
            [JsonProperty("biosHashRegions")] public List<RegionDescriptor> BiosHashRegions { get; set; }
        }

        public class InformationResponseList
        {
            [JsonProperty("parameterBiosInformation")] public List<InformationResponse> ParameterBiosInformation { get; set; }
            [JsonProperty("additionalAuthData")] public string AdditionalAuthData { get; set; }
            [JsonProperty("pem")] public string Pem { get; set; }
        }

        public class EndpointIdentifier
        {
            [JsonProperty("idType")] public string IdType { get; set; }
            [JsonProperty("value")] public string Value { get; set; }
        }

        public class BiosResults
        {
            [JsonProperty("apiVersion")] public string ApiVersion { get; set; }
            [JsonProperty("biosId")] public int BiosId { get; set; }
            [JsonProperty("publicKeyHash")] public string PublicKeyHash { get; set; }
            [JsonProperty("imageId")] public string ImageId { get; set; }
            [JsonProperty("biosVersion")] public string BiosVersion { get; set; }
            [JsonProperty("hashSizeInBytes")] public int HashSizeInBytes { get; set; }
            [JsonProperty("rsaEncryptedKey")] public string RsaEncryptedKey { get; set; }
            [JsonProperty("encryptedBiosData")] public string EncryptedBiosData { get; set; }
            [JsonProperty("encryptedTagData")] public string EncryptedTagData { get; set; }
            [JsonProperty("timeStamp")] public string TimeStamp { get; set; }
            [JsonProperty("nonce")] public string Nonce { get; set; }
            [JsonProperty("endpointIds")] public List<EndpointIdentifier> EndpointIds { get; set; }
        }

        public class ImageInfo
        {
            [JsonProperty("imageId")] public string ImageId { get; set; }
            [JsonProperty("imageVersion")] public string ImageVersion { get; set; }
            [JsonProperty("serviceTag")] public string ServiceTag { get; set; }
            [JsonProperty("nonce")] public string Nonce { get; set; }
        }

        /// <summary>The region list (v1): 204 for an unknown platform or version.</summary>
        [HttpPost("bios/attestation/parameter/all")]
        public IActionResult ParametersV1([FromBody] BiosInformation request)
        {
            if (!Authorized())
                return Unauthorized();
            var image = _state.Image(request?.ImageId, request?.BiosVersion);
            return image == null ? NoContent() : Ok(Parameters(image));
        }

        /// <summary>The region list (v3) with a result: 0 success, 1 version unknown, 2 platform unknown.</summary>
        [HttpPost("bios/attestation/v3/parameter/all")]
        public IActionResult ParametersV3([FromBody] BiosInformation request)
        {
            if (!Authorized())
                return Unauthorized();
            if (!_state.KnowsPlatform(request?.ImageId))
                return Ok(new { result = 2 });
            var image = _state.Image(request.ImageId, request.BiosVersion);
            return image == null ? Ok(new { result = 1 }) : Ok(new { result = 0, responseList = Parameters(image) });
        }

        /// <summary>
        /// Opens the sealed hashes with the additional authenticated data rebuilt from the request and compares
        /// them with the reference image's; the answer echoes the client's time stamp and nonce.
        /// </summary>
        [HttpPost("bios/attestation/v3/validation")]
        public IActionResult Validation([FromBody] BiosResults results)
        {
            if (!Authorized())
                return Unauthorized();
            if (results == null || results.BiosId != BiosId)
                return BadRequest();
            var image = _state.Image(results.ImageId, results.BiosVersion);
            if (image == null)
                return NoContent();

            var serviceTag = Endpoint(results, "serviceTag");
            var aad = AadTemplate
                .Replace("{imageId}", results.ImageId).Replace("{biosVersion}", results.BiosVersion)
                .Replace("{serviceTag}", serviceTag).Replace("{hardwareId}", Endpoint(results, "hardwareId"))
                .Replace("{apiVersion}", results.ApiVersion).Replace("{publicKeyHash}", results.PublicKeyHash)
                .Replace("{timeStamp}", results.TimeStamp).Replace("{biosId}", results.BiosId.ToString(CultureInfo.InvariantCulture));

            var expected = TrustedDeviceState.Hashes(image, TrustedDeviceState.BiosImageRegions(image.Length));
            var hashes = results.PublicKeyHash == PublicKeyHash()
                ? TrustedDeviceState.Unseal(_state.BiosKey, FromBase64(results.RsaEncryptedKey), FromBase64(results.EncryptedBiosData),
                    FromBase64(results.EncryptedTagData), Encoding.UTF8.GetBytes(aad))
                : null;

            var failed = new List<RegionDescriptor>();
            var layout = TrustedDeviceState.BiosLayout(image.Length);
            for (var i = 0; i < layout.Regions.Length; i++)
            {
                if (hashes == null || hashes.Length != expected.Length || !hashes.AsSpan(i * 32, 32).SequenceEqual(expected.AsSpan(i * 32, 32)))
                    failed.Add(new RegionDescriptor { AddressOffset = (ulong)layout.Regions[i].Offset, RegionLength = (ulong)layout.Regions[i].Length });
            }

            return Ok(new
            {
                payload = new
                {
                    serviceTag,
                    imageId = results.ImageId,
                    biosVersion = results.BiosVersion,
                    biosId = results.BiosId,
                    timeStamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffffffZ", CultureInfo.InvariantCulture),
                    clientTimeStamp = results.TimeStamp,
                    nonce = results.Nonce,
                    verificationResult = failed.Count == 0,
                    failedRegions = failed
                }
            });
        }

        /// <summary>The released versions of the platform and the one recommended (the latest).</summary>
        [HttpPost("bios/api/v2/latestbiosversion")]
        public IActionResult LatestVersion([FromBody] ImageInfo request)
        {
            if (!Authorized())
                return Unauthorized();
            var versions = _state.Versions(request?.ImageId);
            return versions.Count == 0 ? NoContent() : Ok(new { versionList = versions, recommendedVersion = versions[^1] });
        }

        /// <summary>
        /// The advisories that affect the installed version (those fixed in a later one), and the latest version;
        /// 202 when the installed version is the latest, 204 for an unknown platform.
        /// </summary>
        [HttpPost("bios/api/v3/latestbiosversion")]
        public IActionResult Advisories([FromBody] ImageInfo request)
        {
            if (!Authorized())
                return Unauthorized();
            var versions = _state.Versions(request?.ImageId);
            if (versions.Count == 0 || !Version.TryParse(request.ImageVersion, out var installed))
                return NoContent();
            var latest = versions[^1];
            if (installed >= Version.Parse(latest))
                return StatusCode((int)HttpStatusCode.Accepted);

            var dsaInfos = _state.Advisories
                .Where(a => a.ImageIds.Contains(request.ImageId, StringComparer.OrdinalIgnoreCase) &&
                            Version.TryParse(a.FixedInVersion, out var fixedIn) && installed < fixedIn)
                .Select(a => new { dsaId = a.DsaId, cveIds = a.CveIds, fixedInVersion = a.FixedInVersion })
                .ToList();
            return Ok(new
            {
                payload = new
                {
                    serviceTag = request.ServiceTag,
                    imageId = request.ImageId,
                    installedVersion = request.ImageVersion,
                    latestVersion = latest,
                    nonce = request.Nonce,
                    dsaInfos
                }
            });
        }

        private InformationResponseList Parameters(byte[] image)
        {
            var layout = TrustedDeviceState.BiosLayout(image.Length);
            return new InformationResponseList
            {
                ParameterBiosInformation =
                [
                    new InformationResponse
                    {
                        BiosId = BiosId,
                        BiosStartAddress = layout.StartAddress,
                        HashType = 0,
                        SingleHash = false,
                        BiosHashRegions = layout.Regions.Select(r => new RegionDescriptor { AddressOffset = (ulong)r.Offset, RegionLength = (ulong)r.Length }).ToList()
                    }
                ],
                AdditionalAuthData = AadTemplate,
                Pem = Convert.ToBase64String(_state.BiosKey.ExportSubjectPublicKeyInfo())
            };
        }

        private string PublicKeyHash() => Convert.ToBase64String(SHA256.HashData(_state.BiosKey.ExportSubjectPublicKeyInfo()));

        private bool Authorized()
        {
            var header = Request.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ", StringComparison.Ordinal) && header.Length > "Bearer ".Length;
        }

        private static string Endpoint(BiosResults results, string idType) =>
            results.EndpointIds?.FirstOrDefault(e => string.Equals(e.IdType, idType, StringComparison.OrdinalIgnoreCase))?.Value;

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
