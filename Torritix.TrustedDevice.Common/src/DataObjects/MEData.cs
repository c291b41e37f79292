using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Common.Enums;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// Which ME server request a device-registration action performs.
    /// </summary>
    public enum MERequests
    {
        RequestCryptoAndFirmwareInfo,
        RequestValidation
    }

    /// <summary>
    /// The key the measurements are sealed with, and the platform they belong to.
    /// </summary>
    public class MECryptoInfo
    {
        /// <summary>
        /// Id of the server's wrapping key, echoed in the validation request.
        /// </summary>
        [JsonProperty("wrappingKeyId")]
        public string WrappingKeyId { get; set; }

        /// <summary>
        /// The server's RSA public key (Base64 DER SubjectPublicKeyInfo).
        /// </summary>
        [JsonProperty("wrappingKeyValue")]
        public string WrappingKeyValue { get; set; }

        [JsonProperty("serviceTag")]
        public string ServiceTag { get; set; }

        [JsonProperty("biosImageId")]
        public string BiosImageId { get; set; }

        [JsonProperty("biosImageVersion")]
        public string BiosImageVersion { get; set; }
    }

    /// <summary>
    /// A flash region of an ME firmware component.
    /// </summary>
    public class MERegionInfo
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("subName")]
        public string SubName { get; set; }

        /// <summary>
        /// Offset of the region in the SPI flash.
        /// </summary>
        [JsonProperty("startAddress")]
        public ulong StartAddress { get; set; }

        [JsonProperty("size")]
        public ulong Size { get; set; }
    }

    /// <summary>
    /// An ME firmware component and its regions.
    /// </summary>
    public class MEFirmwareInfo
    {
        [JsonProperty("firmwareId")]
        public string FirmwareId { get; set; }

        [JsonProperty("regionInfoList")]
        public List<MERegionInfo> RegionInfoList { get; set; } = new List<MERegionInfo>();
    }

    /// <summary>
    /// The ME server's first answer: the sealing key and the firmware components to measure.
    /// </summary>
    public class MECryptoAndFirmwareInfo
    {
        [JsonProperty("cryptoInfo")]
        public MECryptoInfo CryptoInfo { get; set; }

        [JsonProperty("firmwareInfoList")]
        public List<MEFirmwareInfo> FirmwareInfoList { get; set; } = new List<MEFirmwareInfo>();

        [JsonIgnore]
        public VerificationResult ServerResult { get; set; }

        [JsonIgnore]
        public WebException WebException { get; set; }
    }

    /// <summary>
    /// The sealed hashes of one firmware component.
    /// </summary>
    public class MEValidationHashInfo
    {
        /// <summary>
        /// AES key and GCM nonce, RSA-encrypted with the wrapping key (Base64).
        /// </summary>
        [JsonProperty("symmetricKeyAndNonce")]
        public string SymmetricKeyAndNonce { get; set; }

        [JsonProperty("symmetricKeySize")]
        public int SymmetricKeySize { get; set; }

        [JsonProperty("symmetricIvSize")]
        public int SymmetricIvSize { get; set; }

        /// <summary>
        /// The region hashes, AES-GCM encrypted (Base64).
        /// </summary>
        [JsonProperty("hashes")]
        public string Hashes { get; set; }

        [JsonProperty("gcmTag")]
        public string GcmTag { get; set; }
    }

    /// <summary>
    /// A validation request for one firmware component.
    /// </summary>
    public class MEValidationRequest
    {
        [JsonProperty("clientNonce")]
        public string ClientNonce { get; set; }

        [JsonProperty("wrappingKeyId")]
        public string WrappingKeyId { get; set; }

        [JsonProperty("firmwareId")]
        public string FirmwareId { get; set; }

        [JsonProperty("hashInfo")]
        public MEValidationHashInfo HashInfo { get; set; }
    }

    /// <summary>
    /// The signed part of the ME server's validation answer.
    /// </summary>
    public class MEValidationPayload
    {
        [JsonProperty("serviceTag")]
        public string ServiceTag { get; set; }

        [JsonProperty("firmwareId")]
        public string FirmwareId { get; set; }

        /// <summary>
        /// The client nonce, echoed.
        /// </summary>
        [JsonProperty("nonce")]
        public string Nonce { get; set; }

        /// <summary>
        /// Time of the validation on the server (ISO 8601, UTC).
        /// </summary>
        [JsonProperty("serverTimestamp")]
        public string ServerTimestamp { get; set; }

        [JsonProperty("verificationResult")]
        public bool VerificationResult { get; set; }
    }

    /// <summary>
    /// Signature of the payload bytes: algorithm, padding, the Base64 signature and the signer's
    /// certificate (Base64 DER).
    /// </summary>
    public class MEValidationSignature
    {
        [JsonProperty("alg")]
        public string alg { get; set; }

        [JsonProperty("padding")]
        public string padding { get; set; }

        [JsonProperty("value")]
        public string value { get; set; }

        [JsonProperty("x509")]
        public string x509 { get; set; }
    }

    /// <summary>
    /// The ME server's validation answer: the payload as Base64 JSON bytes and their signature.
    /// </summary>
    public class MEValidationResponse
    {
        public string Base64EncodedPayloadJsonBytes { get; set; }

        public MEValidationSignature Signature { get; set; }

        [JsonIgnore]
        public MEValidationPayload Payload
        {
            get
            {
                if (string.IsNullOrEmpty(Base64EncodedPayloadJsonBytes))
                {
                    return null;
                }

                var json = Encoding.UTF8.GetString(Convert.FromBase64String(Base64EncodedPayloadJsonBytes));
                return JsonConvert.DeserializeObject<MEValidationPayload>(json);
            }
        }

        /// <summary>
        /// True when the signature over the payload bytes verifies with the public key of the certificate
        /// that comes with it (RSA, SHA-256, PKCS#1 v1.5).
        /// </summary>
        public bool VerifySignature()
        {
            if (Signature == null || string.IsNullOrEmpty(Base64EncodedPayloadJsonBytes) ||
                string.IsNullOrEmpty(Signature.value) || string.IsNullOrEmpty(Signature.x509))
            {
                return false;
            }

            if (!string.Equals(Signature.alg, "SHA256", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(Signature.alg, "RS256", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            try
            {
                var data = Convert.FromBase64String(Base64EncodedPayloadJsonBytes);
                var signature = Convert.FromBase64String(Signature.value);
                using (var certificate = new X509Certificate2(Convert.FromBase64String(Signature.x509)))
                using (var rsa = certificate.GetRSAPublicKey())
                {
                    return rsa != null && rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (FormatException)
            {
                return false;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        public string ToIndentedString()
        {
            return JsonConvert.SerializeObject(new { Payload, Signature }, Formatting.Indented);
        }
    }

    /// <summary>
    /// What the ME server plug-in makes of a validation answer.
    /// </summary>
    public class MEValidationResult
    {
        public string ServiceTag { get; set; }

        public bool VerificationResult { get; set; }

        public string ServerTimestamp { get; set; }

        public string Nonce { get; set; }

        public VerificationResult ServerResult { get; set; }

        public MEValidationResponse Response { get; set; }

        public WebException WebException { get; set; }

        /// <summary>
        /// The server answered, its answer verified, and it found the firmware good.
        /// </summary>
        public bool ValidationSucceeded => ServerResult == Enums.VerificationResult.Success && VerificationResult;

        public DateTime ServerTimestampUTC =>
            DateTime.TryParse(ServerTimestamp, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var time)
                ? time
                : DateTime.UtcNow;
    }
}
