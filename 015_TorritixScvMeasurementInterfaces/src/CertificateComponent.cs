using System;
using System.Linq;
using Newtonsoft.Json;

namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// A Certificate component
    /// </summary>
    public sealed class CertificateComponent : IEquatable<CertificateComponent>
    {
        /// <summary>
        /// The EK Certificate
        /// </summary>
        [JsonProperty("EKCertificate")]
        public byte[] EKCertificate { get; set; } = Array.Empty<byte>();

        /// <summary>
        /// The Public Key Algorithm
        /// </summary>
        [JsonProperty("Public Key Algorithm")]
        public string? PublicKeyAlgorithm
        {
            get => publicKeyAlgorithm;
            // Trimming here means " ACME " read from JSON is stored as "ACME", so padding never
            // affects a match. A null value stays null rather than becoming empty.
            set => publicKeyAlgorithm = value?.Trim();
        }

        /// <summary>
        /// The Manufacturer
        /// </summary>
        [JsonProperty("Manufacturer")]
        public string? Manufacturer
        {
            get => manufacturer;
            set => manufacturer = value?.Trim();
        }

        /// <summary>
        /// The Model
        /// </summary>
        [JsonProperty("Model")]
        public string? Model
        {
            get => model;
            set => model = value?.Trim();
        }

        /// <summary>
        /// The Serial
        /// </summary>
        [JsonProperty("Serial")]
        public string? Serial
        {
            get => serial;
            set => serial = value?.Trim();
        }

        /// <summary>
        /// The Version
        /// </summary>
        [JsonProperty("Version")]
        public string? Version
        {
            get => version;
            set => version = value?.Trim();
        }

        /// <summary>
        /// Determine if the comparison string values are equal
        /// </summary>
        /// <param name="other">The CertificateComponent to compare against</param>
        /// <returns>True on equality, false otherwise</returns>
        public bool Equals(CertificateComponent? other)
        {
            // The EK certificate bytes are compared by content, not by reference. Both null counts
            // as equal, and one null as unequal. && binds tighter than ||, so the null pairing
            // groups as written.
            return other != null &&
                (EKCertificate == null && other.EKCertificate == null ||
                    EKCertificate != null && other.EKCertificate != null
                    && EKCertificate.SequenceEqual(other.EKCertificate)) &&
                ComponentHelpers.CompareComponentStrings(PublicKeyAlgorithm, other.PublicKeyAlgorithm) &&
                ComponentHelpers.CompareComponentStrings(Manufacturer, other.Manufacturer) &&
                ComponentHelpers.CompareComponentStrings(Model, other.Model) &&
                ComponentHelpers.CompareComponentStrings(Serial, other.Serial) &&
                ComponentHelpers.CompareComponentStrings(Version, other.Version);
        }

        /// <summary>
        /// Performs a configuration comparison for equality
        /// </summary>
        /// <param name="obj">The CertificateComponent to compare against</param>
        /// <returns>True on equality, false otherwise</returns>
        public override bool Equals(object? obj)
        {
            return Equals(obj as CertificateComponent);
        }

        /// <summary>
        /// Generates an integer value of the component for comparison
        /// </summary>
        /// <returns>Integer value of the certificate component</returns>
        public override int GetHashCode()
        {
            // The certificate is hashed as Base64 so that equal byte contents give equal hashes.
            // GetComparisonString must normalise exactly as CompareComponentStrings does, or equal
            // components would hash differently. String hashes vary between processes, so the
            // result must not be stored.
            return (
                EKCertificate == null ? null : Convert.ToBase64String(EKCertificate),
                ComponentHelpers.GetComparisonString(PublicKeyAlgorithm),
                ComponentHelpers.GetComparisonString(Manufacturer),
                ComponentHelpers.GetComparisonString(Model),
                ComponentHelpers.GetComparisonString(Serial),
                ComponentHelpers.GetComparisonString(Version)
            ).GetHashCode();
        }

        #region Private Members

        /// <summary>
        /// A new instance starts with empty strings, not null; only an explicit null, such as a
        /// JSON null, leaves a field null.
        /// </summary>
        private string? publicKeyAlgorithm = string.Empty;
        private string? manufacturer = string.Empty;
        private string? model = string.Empty;
        private string? serial = string.Empty;
        private string? version = string.Empty;

        #endregion Private Members
    }
}
