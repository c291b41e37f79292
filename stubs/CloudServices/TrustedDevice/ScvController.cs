// Stand-in for the secured component verification (SCV) server: challenge (a nonce), measurements (the device's
// request, checked against the nonce and the device's SCV key, then compared with the platform certificate) and
// the registration check. The caller is named by the service tag claim "st" of its device token (a bearer JWT of
// the registration server, read here without checking its signature). A service tag without a platform
// certificate has no entitlement: 204.

using System.IdentityModel.Tokens.Jwt;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Torritix.Scv.Measurement;
using Torritix.Scv.Measurement.Interfaces;
using Tpm2Lib;

namespace CloudServices.TrustedDevice
{
    [ApiController]
    [Route("verification/api")]
    public class ScvController(ScvState state) : ControllerBase
    {
        public class NonceRequest
        {
            [JsonProperty("serviceTag")] public string ServiceTag { get; set; }
        }

        public class MeasurementsRequest
        {
            [JsonProperty("serviceTag")] public string ServiceTag { get; set; }
            [JsonProperty("config")] public string Config { get; set; }
            [JsonProperty("digest")] public string Digest { get; set; }
            [JsonProperty("digestSignature")] public string DigestSignature { get; set; }
        }

        [HttpPost("v1/challenge")]
        public IActionResult Challenge([FromBody] NonceRequest request)
        {
            var serviceTag = CallerServiceTag();
            if (serviceTag == null)
                return Unauthorized();
            if (state.PlatformCertificate(serviceTag) == null)
                return NoContent();
            return Ok(new { nonce = Convert.ToBase64String(state.NewNonce(serviceTag)) });
        }

        [HttpPost("v2/measurements")]
        public IActionResult Measurements([FromBody] MeasurementsRequest request)
        {
            var serviceTag = CallerServiceTag();
            if (serviceTag == null)
                return Unauthorized();
            var platformCertificate = state.PlatformCertificate(serviceTag);
            if (platformCertificate == null)
                return NoContent();
            var nonce = state.TakeNonce(serviceTag);
            if (nonce == null || request?.Config == null || request.Digest == null || request.DigestSignature == null)
                return BadRequest("no challenge, or an incomplete request");

            var helper = new ScvAttributeCertificateHelper();
            var measured = helper.ExtractCsrMeasurements(request.Config);
            byte[] csr, digest, signature;
            try
            {
                csr = Convert.FromBase64String(request.Config);
                digest = Convert.FromBase64String(request.Digest);
                signature = Convert.FromBase64String(request.DigestSignature);
            }
            catch (FormatException)
            {
                return BadRequest("not base64");
            }

            // The digest covers the request and the nonce: SHA-256(SHA-256(request) || nonce), signed by the SCV key
            var expected = SHA256.HashData(SHA256.HashData(csr).Concat(nonce).ToArray());
            if (measured.ScvPublicKey.Length == 0 || !expected.SequenceEqual(digest) ||
                !Tpm.VerifyDigestSignature(Marshaller.FromTpmRepresentation<TpmPublic>(measured.ScvPublicKey), digest, signature))
                return BadRequest("the digest or its signature does not verify");

            var comparison = new ComponentComparison(measured, helper.ExtractCertMeasurements(platformCertificate));
            return Ok(new
            {
                payload = new
                {
                    verificationResult = comparison.AreEqual ? 1 : 0,
                    details = comparison.AreEqual ? null : JsonConvert.SerializeObject(new { unexpected = comparison.Unexpected, missing = comparison.Missing })
                }
            });
        }

        /// <summary>
        /// Stand-in administration, no call of the real server: issues the platform certificate of a service tag
        /// (which gives it the SCV entitlement) listing the components in the body. Only tests call it.
        /// </summary>
        [HttpPost("standin/platform-certificate/{serviceTag}")]
        public IActionResult IssuePlatformCertificate(string serviceTag, [FromBody] MeasuredComponents components)
            => Ok(new { certificate = state.IssuePlatformCertificate(serviceTag, components ?? new MeasuredComponents()) });

        [HttpGet("v1/validate-token")]
        public IActionResult ValidateToken() => CallerServiceTag() == null ? Unauthorized() : Ok(new { });

        /// <summary>The "st" claim of the bearer token (the last word of the Authorization header).</summary>
        private string CallerServiceTag()
        {
            var token = Request.Headers.Authorization.ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
            try
            {
                return token == null ? null : new JwtSecurityToken(token).Claims.FirstOrDefault(c => c.Type == "st")?.Value;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
