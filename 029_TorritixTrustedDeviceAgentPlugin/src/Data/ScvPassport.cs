using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Text;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.Data
{
    /// <summary>
    /// Signed record sent to the verification service, serialized with Newtonsoft.Json under the
    /// names fixed by the JsonProperty attributes.
    /// </summary>
    public class ScvPassport
    {
        /// <summary>
        /// Stamped into every passport by the constructor.
        /// </summary>
        public const int ScvPassportVersion = 1;

        /// <summary>
        /// Wire names mix casing, so renaming a property leaves the serialized name unchanged but
        /// editing an attribute does not.
        /// </summary>
        [JsonProperty("Version")]
        public int Version { get; set; }

        [JsonProperty("ServiceTag")]
        public string ServiceTag { get; set; }

        /// <summary>
        /// Gets the Certificate Signing Request containing the public key of the TPM encoded in Base64 format
        /// </summary>
        [JsonProperty("Csr")]
        public string Csr { get; set; }

        /// <summary>
        /// Gets the digest build on the TPM extend with measurement nonce of the previous boot
        /// </summary>
        [JsonProperty("digest")]
        public string Digest { get; set; }

        /// <summary>
        /// Gets the signature of the digest produced by the TPM encoded in Base64 format
        /// </summary>
        [JsonProperty("digestSignature")]
        public string DigestSignature { get; set; }

        /// <summary>
        /// Gets the measurement nonce for tracking SCV version rollbacks
        /// </summary>
        [JsonProperty("nonce")]
        public string Nonce { get; set; }

        [JsonProperty("ClientTimeStamp")]
        public string ClientTimeStamp { get; set; }

        /// <summary>
        /// Lists only Version, ServiceTag, Csr and ClientTimeStamp; the digest, its signature and
        /// the nonce are left out of this text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat(CultureInfo.InvariantCulture, $"Version={Version},");
            sb.AppendFormat(CultureInfo.InvariantCulture, "ServiceTag=" + ServiceTag + ", ");
            sb.AppendFormat(CultureInfo.InvariantCulture, "Csr=" + Csr + ", ");
            sb.AppendFormat(CultureInfo.InvariantCulture, "ClientTimeStamp=" + ClientTimeStamp + ",");

            return sb.ToString();
        }

        /// <summary>
        /// All five arguments must be non-blank; null, empty or whitespace-only input throws
        /// ArgumentNullException naming that parameter, so a passport never holds a blank field
        /// from these inputs.
        /// </summary>
        public ScvPassport(string csr, string serviceTag, string digest, string digestSignature, string nonce)
        {
            if (serviceTag == null || string.IsNullOrWhiteSpace(serviceTag))
            {
                throw new ArgumentNullException(nameof(serviceTag));
            }
            if (csr == null || string.IsNullOrWhiteSpace(csr))
            {
                throw new ArgumentNullException(nameof(csr));
            }
            if (digest == null || string.IsNullOrWhiteSpace(digest))
            {
                throw new ArgumentNullException(nameof(digest));
            }
            if (digestSignature == null || string.IsNullOrWhiteSpace(digestSignature))
            {
                throw new ArgumentNullException(nameof(digestSignature));
            }
            if (nonce == null || string.IsNullOrWhiteSpace(nonce))
            {
                throw new ArgumentNullException(nameof(nonce));
            }
            this.Version = ScvPassportVersion;
            this.ServiceTag = serviceTag;
            this.Csr = csr;
            this.Digest = digest;
            this.DigestSignature = digestSignature;
            this.Nonce = nonce;
            // Local time formatted with the invariant culture, so the text does not depend on the
            // machine's regional settings; no time-zone offset is recorded.
            this.ClientTimeStamp = DateTime.Now.ToString(DateTimeFormatInfo.InvariantInfo);
        }
    }
}
