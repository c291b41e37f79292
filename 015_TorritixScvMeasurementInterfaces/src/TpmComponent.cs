using System;
using Newtonsoft.Json;

namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// A TPM component
    /// </summary>
    public sealed class TpmComponent : IEquatable<TpmComponent>
    {
        /// <summary>
        /// The Common Name
        /// </summary>
        [JsonProperty("CommonName")]
        public string? CommonName
        {
            get => commonName;
            // The value is trimmed on every set, JSON reads included, so surrounding whitespace
            // never decides a match. Null stays null.
            set => commonName = value?.Trim();
        }

        /// <summary>
        /// The Organization Name
        /// </summary>
        [JsonProperty("OrganizationName")]
        public string? OrganizationName
        {
            get => organizationName;
            set => organizationName = value?.Trim();
        }

        /// <summary>
        /// The Country Name
        /// </summary>
        [JsonProperty("CountryName")]
        public string? CountryName
        {
            get => countryName;
            set => countryName = value?.Trim();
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
        /// Determine if the comparison string values are equal
        /// </summary>
        /// <param name="other">The TpmComponent to compare against</param>
        /// <returns>True on equality, false otherwise</returns>
        public bool Equals(TpmComponent? other)
        {
            // Every field must match, and a null other is always unequal.
            return other != null &&
                ComponentHelpers.CompareComponentStrings(CommonName, other.CommonName) &&
                ComponentHelpers.CompareComponentStrings(OrganizationName, other.OrganizationName) &&
                ComponentHelpers.CompareComponentStrings(CountryName, other.CountryName) &&
                ComponentHelpers.CompareComponentStrings(Serial, other.Serial);
        }

        /// <summary>
        /// Performs a configuration comparison for equality
        /// </summary>
        /// <param name="obj">The TpmComponent to compare against</param>
        /// <returns>True on equality, false otherwise</returns>
        public override bool Equals(object? obj)
        {
            // The cast yields null for any other type, so such objects compare unequal.
            return Equals(obj as TpmComponent);
        }

        /// <summary>
        /// Generates an integer value of the component for comparison
        /// </summary>
        /// <returns>Integer value of the tpm component</returns>
        public override int GetHashCode()
        {
            // This must use the same normalisation as Equals, or components that compare equal
            // would hash apart and be lost in sets or dictionaries. The result varies between
            // runs.
            return (
                ComponentHelpers.GetComparisonString(CommonName),
                ComponentHelpers.GetComparisonString(OrganizationName),
                ComponentHelpers.GetComparisonString(CountryName),
                ComponentHelpers.GetComparisonString(Serial)
            ).GetHashCode();
        }

        #region Private Members

        /// <summary>
        /// Defaults are empty strings, not null, so a fresh instance differs from one read with
        /// JSON nulls.
        /// </summary>
        private string? commonName = string.Empty;
        private string? organizationName = string.Empty;
        private string? countryName = string.Empty;
        private string? serial = string.Empty;

        #endregion Private Members
    }
}
