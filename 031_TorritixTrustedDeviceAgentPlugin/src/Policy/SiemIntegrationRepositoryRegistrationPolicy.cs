/*
 * Carries the registration settings for a SIEM integration repository: endpoint, root certificate
 * text, tenant credentials and JWT signing options, each starting from a default. Every stored
 * value is a plain string that XML and registry overrides read and write, while the three tenant
 * values are left out of JSON. RootCertificateList is computed from RootCertificate on each read
 * rather than stored. Equals compares all seven strings through one null-aware helper, and
 * GetHashCode folds the same seven strings together with XOR, so equal objects hash alike.
 */
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy
{
    /// <summary>
    /// Data structure containing SIEM Integration registration data
    /// </summary>
    [Serializable]
    [JsonObject]
    [RegistryOverrideGroup("SiemIntegrationPolicy")]
    public sealed class SiemIntegrationRepositoryRegistrationPolicy : IEquatable<SiemIntegrationRepositoryRegistrationPolicy>, IPolicyObject
    {
        /// <summary>
        /// Cap handed to RootCertificateHelper.ParseList every time RootCertificateList is read.
        /// </summary>
        public const Int32 MaximumRootCertificates = 50;
        public const string DefaultJwtTokenSignatureAlgorithm = "PS256";         // JWT Token signature algorithm
        public const string DefaultJwtTokenAuthenticationSource = "x5c";   // JWT authentication source for how the subscriber can find the root cert

        /// <summary>
        /// Not serialized and has no setter; each read parses the current RootCertificate again, so
        /// it follows the latest assignment without any cached state.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string[] RootCertificateList
        {
            get
            {
                return RootCertificateHelper.ParseList(RootCertificate, MaximumRootCertificates);
            }
        }

        [JsonProperty(nameof(Uri))]
        [XmlElement(nameof(Uri))]
        [RegistryOverrideProperty(nameof(Uri), RegistryValueKind.String)]
        public string Uri { get; set; } = string.Empty;

        [JsonProperty(nameof(RootCertificate))]
        [XmlElement(nameof(RootCertificate))]
        [RegistryOverrideProperty(nameof(RootCertificate), RegistryValueKind.String)]
        public string RootCertificate { get; set; } = string.Empty;

        /// <summary>
        /// JsonIgnore keeps Tenant, TenantApiKey and TenantId out of JSON in both directions. They
        /// can therefore only come from XML or a registry override, and an object filled from JSON
        /// alone keeps them empty.
        /// </summary>
        [JsonIgnore]
        [XmlElement(nameof(Tenant))]
        [RegistryOverrideProperty(nameof(Tenant), RegistryValueKind.String)]
        public string Tenant { get; set; } = string.Empty;

        [JsonIgnore]
        [XmlElement(nameof(TenantApiKey))]
        [RegistryOverrideProperty(nameof(TenantApiKey), RegistryValueKind.String)]
        public string TenantApiKey { get; set; } = string.Empty;

        [JsonIgnore]
        [XmlElement(nameof(TenantId))]
        [RegistryOverrideProperty(nameof(TenantId), RegistryValueKind.String)]
        public string TenantId { get; set; } = string.Empty;

        /// <summary>
        /// The stored key is JwtSignature rather than the property name in JSON, XML and the
        /// registry. Renaming the property leaves stored policy readable, but changing this text
        /// stops existing values from being picked up; the same holds for JwtSource below.
        /// </summary>
        [JsonProperty("JwtSignature")]
        [XmlElement("JwtSignature")]
        [RegistryOverrideProperty("JwtSignature", RegistryValueKind.String)]
        public string JwtTokenSignatureAlgorithm { get; set; } = DefaultJwtTokenSignatureAlgorithm;

        [JsonProperty("JwtSource")]
        [XmlElement("JwtSource")]
        [RegistryOverrideProperty("JwtSource", RegistryValueKind.String)]
        public string JwtTokenAuthenticationSource { get; set; } = DefaultJwtTokenAuthenticationSource;

        /// <summary>
        /// Helper method to compare string values including nulls
        /// </summary>
        /// <param name="a">First string</param>
        /// <param name="b">Second string</param>
        /// <returns>true=equal, false=different</returns>
        private static bool EquivalentStringValues(string? a, string? b)
        {
            // Null matches only null. A non-null a is compared with string.Equals, which is
            // ordinal and case-sensitive and returns false for a null b, so ("PS256", "ps256")
            // counts as different.
            if (a == null && b != null)
            {
                return false;
            }
            if (a != null && !a.Equals(b))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compare this SiemIntegration Registration policy to the specified object (if possible)
        /// </summary>
        /// <param name="other">The SiemIntegration registration policy to compare to.</param>
        /// <returns></returns>
        public bool Equals(SiemIntegrationRepositoryRegistrationPolicy? other)
        {
            if (other == null)
            {
                return false;
            }

            // Checks run in field order and stop at the first difference. The tenant fields count
            // even though JSON never carries them. RootCertificateList needs no check because it
            // is derived from RootCertificate.
            if (!EquivalentStringValues(this.Uri, other.Uri))
            {
                return false;
            }
            if (!EquivalentStringValues(this.RootCertificate, other.RootCertificate))
            {
                return false;
            }
            if (!EquivalentStringValues(this.Tenant, other.Tenant))
            {
                return false;
            }
            if (!EquivalentStringValues(this.TenantApiKey, other.TenantApiKey))
            {
                return false;
            }
            if (!EquivalentStringValues(this.TenantId, other.TenantId))
            {
                return false;
            }
            if (!EquivalentStringValues(this.JwtTokenSignatureAlgorithm, other.JwtTokenSignatureAlgorithm))
            {
                return false;
            }
            if (!EquivalentStringValues(this.JwtTokenAuthenticationSource, other.JwtTokenAuthenticationSource))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Override the object version of the Equals method to call the specific implementation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object? obj)
        {
            return Equals(obj as SiemIntegrationRepositoryRegistrationPolicy);
        }

        /// <summary>
        /// Override the base implementation of the GetHashCode method.
        /// </summary>
        /// <returns></returns>
        #pragma warning disable CA1065 // Do not raise exceptions in unexpected locations
        public override int GetHashCode()
        {
            Int32 hashCode = 0;

            // Each null field contributes 0. Two fields holding the same text cancel out, so
            // Tenant and TenantId both "abc" add nothing, yet equal objects still hash alike
            // because every compared field is included.
            hashCode ^= this.Uri?.GetHashCode() ?? 0;
            hashCode ^= this.RootCertificate?.GetHashCode() ?? 0;
            hashCode ^= this.Tenant?.GetHashCode() ?? 0;
            hashCode ^= this.TenantApiKey?.GetHashCode() ?? 0;
            hashCode ^= this.TenantId?.GetHashCode() ?? 0;
            hashCode ^= this.JwtTokenSignatureAlgorithm?.GetHashCode() ?? 0;
            hashCode ^= this.JwtTokenAuthenticationSource?.GetHashCode() ?? 0;

            return hashCode;
        }
        #pragma warning restore CA1065
    }
}
