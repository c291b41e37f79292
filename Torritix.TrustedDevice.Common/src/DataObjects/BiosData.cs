using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.DataObjects
{
    /// <summary>
    /// Hash algorithm the BIOS driver applies to the measured regions.
    /// </summary>
    public enum MapHashType
    {
        MapSha256 = 0,
        MapSha384 = 1,
        MapSha512 = 2
    }

    /// <summary>
    /// The platform the BIOS server is asked about.
    /// </summary>
    public class BiosInformation
    {
        public BiosInformation()
        {
        }

        public BiosInformation(string imageId, string biosVersion, string serviceTag)
        {
            ImageId = imageId;
            BiosVersion = biosVersion;
            ServiceTag = serviceTag;
        }

        [JsonProperty("imageId")]
        public string ImageId { get; set; }

        [JsonProperty("biosVersion")]
        public string BiosVersion { get; set; }

        [JsonProperty("serviceTag")]
        public string ServiceTag { get; set; }
    }

    /// <summary>
    /// A flash region to hash, relative to the BIOS start address.
    /// </summary>
    public class BiosRegionDescriptor
    {
        [JsonProperty("addressOffset")]
        public ulong AddressOffset { get; set; }

        [JsonProperty("regionLength")]
        public ulong RegionLength { get; set; }
    }

    /// <summary>
    /// One BIOS layout the server knows for the platform: where the BIOS starts and which regions to hash.
    /// </summary>
    public class BiosInformationResponse
    {
        [JsonProperty("biosId")]
        public int BiosId { get; set; }

        [JsonProperty("biosStartAddress")]
        public ulong BiosStartAddress { get; set; }

        [JsonProperty("hashType")]
        public MapHashType HashType { get; set; }

        [JsonProperty("singleHash")]
        public bool SingleHash { get; set; }

        [JsonProperty("biosHashRegions")]
        public List<BiosRegionDescriptor> BiosHashRegions { get; set; } = new List<BiosRegionDescriptor>();
    }

    /// <summary>
    /// The BIOS server's answer to GetBiosInformationList: the layouts to measure, the additional
    /// authenticated data and the server's public key (Base64 DER) that seals the measurements.
    /// </summary>
    public class BiosInformationResponseList : IBiosInformationResponseList
    {
        [JsonProperty("parameterBiosInformation")]
        public List<BiosInformationResponse> ParameterBiosInformation { get; set; } = new List<BiosInformationResponse>();

        [JsonProperty("additionalAuthData")]
        public string AdditionalAuthData { get; set; }

        [JsonProperty("pem")]
        public string Pem { get; set; }

        [JsonIgnore]
        public bool IsValid =>
            ParameterBiosInformation != null && ParameterBiosInformation.Count > 0 &&
            ParameterBiosInformation.All(p => p != null && p.BiosHashRegions != null && p.BiosHashRegions.Count > 0) &&
            !string.IsNullOrEmpty(Pem);
    }

    /// <summary>
    /// Outcome of the v3 information request.
    /// </summary>
    public enum BiosInformationResponseResultV2
    {
        Success = 0,
        Version = 1,
        Platform = 2
    }

    /// <summary>
    /// The v3 information answer: a result and, on success, the list.
    /// </summary>
    public class BiosInformationResponseListV2
    {
        [JsonProperty("result")]
        public BiosInformationResponseResultV2 Result { get; set; }

        [JsonProperty("responseList")]
        public BiosInformationResponseList ResponseList { get; set; }
    }

    /// <summary>
    /// An identifier of the endpoint (service tag, hardware id).
    /// </summary>
    public class EndpointIdentifier
    {
        public EndpointIdentifier()
        {
        }

        public EndpointIdentifier(string idType, string value)
        {
            IdType = idType;
            Value = value;
        }

        [JsonProperty("idType")]
        public string IdType { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// The sealed measurement of one BIOS layout, as posted to the server: the region hashes encrypted with
    /// AES-GCM under a key that is itself RSA-encrypted with the server's key.
    /// </summary>
    public class BiosResults
    {
        [JsonProperty("apiVersion")]
        public string ApiVersion { get; set; }

        [JsonProperty("biosId")]
        public int BiosId { get; set; }

        [JsonProperty("publicKeyHash")]
        public string PublicKeyHash { get; set; }

        [JsonProperty("imageId")]
        public string ImageId { get; set; }

        [JsonProperty("biosVersion")]
        public string BiosVersion { get; set; }

        [JsonProperty("hashSizeInBytes")]
        public int HashSizeInBytes { get; set; }

        [JsonProperty("rsaEncryptedKeySize")]
        public int RsaEncryptedKeySize { get; set; }

        [JsonProperty("rsaEncryptedKey")]
        public string RsaEncryptedKey { get; set; }

        [JsonProperty("encryptedBiosDataSize")]
        public int EncryptedBiosDataSize { get; set; }

        [JsonProperty("encryptedBiosData")]
        public string EncryptedBiosData { get; set; }

        [JsonProperty("encryptedTagDataSize")]
        public int EncryptedTagDataSize { get; set; }

        [JsonProperty("encryptedTagData")]
        public string EncryptedTagData { get; set; }

        [JsonProperty("timeStamp")]
        public string TimeStamp { get; set; }

        [JsonProperty("nonce")]
        public string Nonce { get; set; }

        [JsonProperty("endpointIds")]
        public List<EndpointIdentifier> EndpointIds { get; set; } = new List<EndpointIdentifier>();

        [JsonIgnore]
        public bool IsValid =>
            !string.IsNullOrEmpty(ImageId) && !string.IsNullOrEmpty(BiosVersion) &&
            !string.IsNullOrEmpty(RsaEncryptedKey) && !string.IsNullOrEmpty(EncryptedBiosData) &&
            !string.IsNullOrEmpty(EncryptedTagData) && !string.IsNullOrEmpty(TimeStamp) && !string.IsNullOrEmpty(Nonce) &&
            RsaEncryptedKeySize > 0 && EncryptedBiosDataSize > 0 && EncryptedTagDataSize > 0;
    }

    /// <summary>
    /// All sealed measurements of one run.
    /// </summary>
    public class BiosResultsList
    {
        public string ApiVersion { get; set; }

        public List<BiosResults> ResultsList { get; set; } = new List<BiosResults>();

        public bool IsValid => ResultsList != null && ResultsList.Count > 0 && ResultsList.All(r => r != null && r.IsValid);
    }

    /// <summary>
    /// The server's verdict on posted measurements.
    /// </summary>
    public class BiosPayload
    {
        [JsonProperty("serviceTag")]
        public string ServiceTag { get; set; }

        [JsonProperty("imageId")]
        public string ImageId { get; set; }

        [JsonProperty("biosVersion")]
        public string BiosVersion { get; set; }

        [JsonProperty("biosId")]
        public int BiosId { get; set; }

        /// <summary>
        /// Time of the verification on the server (ISO 8601).
        /// </summary>
        [JsonProperty("timeStamp")]
        public string TimeStamp { get; set; }

        /// <summary>
        /// The client's measurement time, echoed.
        /// </summary>
        [JsonProperty("clientTimeStamp")]
        public string ClientTimeStamp { get; set; }

        /// <summary>
        /// The client's nonce, echoed.
        /// </summary>
        [JsonProperty("nonce")]
        public string Nonce { get; set; }

        [JsonProperty("verificationResult")]
        public bool VerificationResult { get; set; }

        /// <summary>
        /// The regions whose hash did not match, when the verification failed.
        /// </summary>
        [JsonProperty("failedRegions")]
        public List<BiosRegionDescriptor> FailedRegions { get; set; }
    }

    /// <summary>
    /// The server's answer to posted BIOS measurements.
    /// </summary>
    public class BiosResultsResponse : IBiosResultsResponse
    {
        [JsonProperty("payload")]
        public BiosPayload Payload { get; set; }

        [JsonIgnore]
        public string ServiceTag => Payload?.ServiceTag;

        [JsonIgnore]
        public string TimeStamp => Payload?.TimeStamp;

        [JsonIgnore]
        public string ClientTimeStamp => Payload?.ClientTimeStamp;

        [JsonIgnore]
        public string Nonce => Payload?.Nonce;

        [JsonIgnore]
        public bool VerificationResult => Payload?.VerificationResult ?? false;

        /// <summary>
        /// The answer carries what the client checks: service tag, both time stamps and the nonce.
        /// </summary>
        [JsonIgnore]
        public bool IsValid =>
            Payload != null && !string.IsNullOrEmpty(Payload.ServiceTag) && !string.IsNullOrEmpty(Payload.TimeStamp) &&
            !string.IsNullOrEmpty(Payload.ClientTimeStamp) && !string.IsNullOrEmpty(Payload.Nonce);

        [JsonIgnore]
        public bool ValidatedVerificationResult => Validate() && VerificationResult;

        /// <summary>
        /// True when the answer is complete enough to be reported (service tag and server time).
        /// </summary>
        public bool Validate()
        {
            return Payload != null && !string.IsNullOrEmpty(Payload.ServiceTag) && !string.IsNullOrEmpty(Payload.TimeStamp);
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }

        public string ToIndentedString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }

    /// <summary>
    /// Image id, sent to ask for the released BIOS versions.
    /// </summary>
    public class BiosLatestVersion : IBiosLatestVersion
    {
        [JsonProperty("versionList")]
        public List<string> VersionList { get; set; } = new List<string>();

        [JsonProperty("recommendedVersion")]
        public string RecommendedVersion { get; set; }
    }

    /// <summary>
    /// Platform description sent for the CVE check.
    /// </summary>
    public class BiosImageInfo
    {
        [JsonProperty("imageId")]
        public string ImageId { get; set; }

        [JsonProperty("imageVersion")]
        public string ImageVersion { get; set; }

        [JsonProperty("serviceTag")]
        public string ServiceTag { get; set; }

        [JsonProperty("clientVersion")]
        public string ClientVersion { get; set; }

        [JsonProperty("modelName")]
        public string ModelName { get; set; }

        [JsonProperty("clientTimestamp")]
        public string ClientTimestamp { get; set; }

        [JsonProperty("nonce")]
        public string Nonce { get; set; }
    }

    /// <summary>
    /// A security advisory affecting the installed BIOS.
    /// </summary>
    public class DsaInfo
    {
        [JsonProperty("dsaId")]
        public string DsaId { get; set; }

        [JsonProperty("cveIds")]
        public List<string> CveIds { get; set; } = new List<string>();

        [JsonProperty("fixedInVersion")]
        public string FixedInVersion { get; set; }
    }

    /// <summary>
    /// The CVE answer: advisories affecting the installed version and the version that fixes them.
    /// </summary>
    public class CveVerificationPayload
    {
        [JsonProperty("serviceTag")]
        public string ServiceTag { get; set; }

        [JsonProperty("imageId")]
        public string ImageId { get; set; }

        [JsonProperty("installedVersion")]
        public string InstalledVersion { get; set; }

        [JsonProperty("latestVersion")]
        public string LatestVersion { get; set; }

        [JsonProperty("nonce")]
        public string Nonce { get; set; }

        [JsonProperty("dsaInfos")]
        public List<DsaInfo> DsaInfos { get; set; } = new List<DsaInfo>();

        /// <summary>
        /// The CVEs that affect the installed version, with their base scores (the security score grades them).
        /// </summary>
        [JsonProperty("cveInfos")]
        public List<CveInfo> CveInfos { get; set; } = new List<CveInfo>();

        /// <summary>
        /// How urgent the update is: optional, recommended, critical or urgent.
        /// </summary>
        [JsonProperty("criticality")]
        public string Criticality { get; set; }
    }

    /// <summary>
    /// A CVE and its CVSS base score (text, as the server sends it).
    /// </summary>
    public class CveInfo
    {
        [JsonProperty("cveId")]
        public string CveId { get; set; }

        [JsonProperty("baseScore")]
        public string BaseScore { get; set; }
    }

    /// <summary>
    /// The BIOS server's CVE answer.
    /// </summary>
    public class CveVerificationResponse
    {
        [JsonProperty("payload")]
        public CveVerificationPayload Payload { get; set; }

        [JsonIgnore]
        public bool IsPayloadValid => Payload != null && !string.IsNullOrEmpty(Payload.ImageId) && Payload.DsaInfos != null;

        public string ToIndentedString()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }
}
