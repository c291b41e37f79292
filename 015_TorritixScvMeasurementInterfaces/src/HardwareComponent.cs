using System;
using Newtonsoft.Json;

namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// A Hardware component
    /// </summary>
    public sealed class HardwareComponent : IEquatable<HardwareComponent>
    {
        /// <summary>
        /// The Manufacturer
        /// </summary>
        [JsonProperty("Manufacturer")]
        public string? Manufacturer
        {
            get => manufacturer;
            // Every set trims, including JSON reads, so "Rev A " and "Rev A" are stored and
            // matched the same. Null is kept as null.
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
        /// The Revision
        /// </summary>
        [JsonProperty("Revision")]
        public string? Revision
        {
            get => revision;
            set => revision = value?.Trim();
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
        /// <param name="other">The HardwareComponent to compare against</param>
        /// <returns>True on equality, false otherwise</returns>
        public bool Equals(HardwareComponent? other)
        {
            // All four fields must match. A null other is never equal.
            return other != null &&
                ComponentHelpers.CompareComponentStrings(Manufacturer, other.Manufacturer) &&
                ComponentHelpers.CompareComponentStrings(Model, other.Model) &&
                ComponentHelpers.CompareComponentStrings(Revision, other.Revision) &&
                ComponentHelpers.CompareComponentStrings(Serial, other.Serial);
        }

        /// <summary>
        /// Performs a configuration comparison for equality
        /// </summary>
        /// <param name="obj">The HardwareComponent to compare against</param>
        /// <returns>True on equality, false otherwise</returns>
        public override bool Equals(object? obj)
        {
            // Any argument that is not a HardwareComponent becomes null through the cast and so
            // compares unequal.
            return Equals(obj as HardwareComponent);
        }

        /// <summary>
        /// Generates an integer value of the component for comparison
        /// </summary>
        /// <returns>Integer value of the hardware component</returns>
        public override int GetHashCode()
        {
            // GetComparisonString must normalise exactly as CompareComponentStrings does so that
            // equal components hash alike. String hashes vary per process, so do not persist this
            // value.
            return (
                ComponentHelpers.GetComparisonString(Manufacturer),
                ComponentHelpers.GetComparisonString(Model),
                ComponentHelpers.GetComparisonString(Revision),
                ComponentHelpers.GetComparisonString(Serial)
            ).GetHashCode();
        }

        #region Private Members

        /// <summary>
        /// Fields start empty rather than null, so an unset field differs from one explicitly set
        /// to null.
        /// </summary>
        private string? manufacturer = string.Empty;
        private string? model = string.Empty;
        private string? revision = string.Empty;
        private string? serial = string.Empty;

        #endregion Private Members
    }
}
