namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// Struct to hold an identifier from the hardware of a device.
    /// </summary>
    [Serializable]
    [DataContract]
    public struct HardwareId : IEquatable<HardwareId>
    {
        /// <summary>
        /// Gets or sets the unique on-system identifier (ex. a MAC address if that's what is being used).
        /// </summary>
        [DataMember(Name = "id", IsRequired = true)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the identifier spec that is being used. Can be anything, but should be something specific to the id.
        /// </summary>
        [DataMember(Name = "spec", IsRequired = true)]
        public string Spec { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Example: Id "00:1A" and Spec "mac" give "00:1A, mac".
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", Id, Spec);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // Only a boxed HardwareId matches. Any other type, or null, returns false.
            if (obj is HardwareId id)
            {
                return Equals(id);
            }

            return false;
        }

        /// <inheritdoc/>
        public bool Equals(HardwareId other)
        {
            // Both fields compare case-insensitively with the invariant culture. So "aa"/"MAC"
            // equals "AA"/"mac", and two null Ids count as equal.
            return string.Equals(Id, other.Id, StringComparison.InvariantCultureIgnoreCase) &&
        string.Equals(Spec, other.Spec, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <inheritdoc />
        [SuppressMessage(
            "Sonar Code Smell",
            "S4035:Classes implementing \"IEquatable<T>\" should be sealed",
            Justification = "Using struct, recommend making Id and spec read only")]
        public override int GetHashCode()
        {
            // The hash uses only Id, with the same case-insensitive comparer, so equal values hash
            // alike. A default struct with a null Id hashes to 0.
            return Id == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Id);
        }

        /// <summary>
        /// Equality operator that compares the values of <see cref="Id"/> and <see cref="Spec"/>.
        /// </summary>
        /// <param name="left">the left <see cref="HardwareId"/>.</param>
        /// <param name="right">the right <see cref="HardwareId"/>.</param>
        /// <returns><c>true</c>, if original values are equal.</returns>
        public static bool operator ==(HardwareId left, HardwareId right)
        {
            // The operators share the case-insensitive rules of Equals.
            return left.Equals(right);
        }

        /// <summary>
        /// Not equal operator that compares the values of <see cref="Id"/> and <see cref="Spec"/>.
        /// </summary>
        /// <param name="left">the left <see cref="HardwareId"/>.</param>
        /// <param name="right">the right <see cref="HardwareId"/>.</param>
        /// <returns><c>true</c>, if original values are not equal.</returns>
        public static bool operator !=(HardwareId left, HardwareId right)
        {
            return !(left == right);
        }
    }
}
