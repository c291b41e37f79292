using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// An arbitrary text string used to narrow a schema or datatype to a subset of contents.
    /// An empty ItemId indicates ALL items, which is the default.
    /// </summary>
    [Serializable]
    public sealed class ItemId : IEquatable<ItemId>
    {
        /// <summary>
        /// An ItemId specifying all possible items.
        /// </summary>
        public static readonly ItemId All = new ItemId(string.Empty);

        /// <summary>
        /// The arbitrary string.
        /// </summary>
        [JsonIgnore]
        private string _value = string.Empty;
        /// <summary>
        /// The JSON value goes through this property, so a null read back is turned into the empty
        /// string by the getter.
        /// </summary>
        [JsonProperty]
        private string Value
        {
            get
            {
                // Null is treated as empty, which means "all items", so every comparison and hash
                // sees a non-null string.
                return _value ?? string.Empty;
            }

            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="value">The item id value.</param>
        [JsonConstructor]
        public ItemId(string value)
        {
            // Allows exactly the empty string or text with some non-whitespace; null also passes
            // this check and is later read as empty, while "  " throws.
            if (value != string.Empty && string.IsNullOrWhiteSpace(value))
                throw new ArgumentException("Must be empty or contain non-whitespace characters.", nameof(value));
            Value = value;
        }

        /// <summary>
        /// True if the identifier is not empty.
        /// </summary>
        [JsonIgnore]
        public bool IsSpecific => (Value != string.Empty);

        /// <summary>
        /// True if the identifer is empty.
        /// </summary>
        [JsonIgnore]
        public bool IsAll => !IsSpecific;

        /// <summary>
        /// Compares the case exact value of the value instance to another case exact instance for equality.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>True if the other instance is equal.</returns>
        public bool EqualsCaseSensitive(ItemId other)
        {
            // Compares with the overloaded ==, which in turn calls Equals, so a null other ends up
            // returning false.
            if (other == default(ItemId))
                return false;
            // Ordinal-like exactness is not implied; this is a culture-invariant comparison that
            // only keeps letter case significant.
            var caseSensitive = 0 == string.Compare(Value, other.Value, false, CultureInfo.InvariantCulture);
            return caseSensitive;
        }

        /// <summary>
        /// Compares the instance to another instance for equality.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>True if the other instance is equal.</returns>
        public bool Equals(ItemId other)
        {
            // A null other returns false, which also keeps the == operator from looping on nulls.
            if (other == default(ItemId))
                return false;
            // Case is ignored, so "Disk" and "DISK" count as the same item.
            var ignoreCase = 0 == string.Compare(Value, other.Value, true, CultureInfo.InvariantCulture);
            return ignoreCase;
        }

        /// <summary>
        /// Returns the hashcode for the instance.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            // Upper-casing makes ids that differ only in case hash alike, which Equals requires
            // since it ignores case.
            return Value.ToUpperInvariant().GetHashCode();
        }

        /// <summary>
        /// Returns the string representation of the instance.
        /// </summary>
        /// <returns>The string value.</returns>
        public override string ToString()
        {
            return Value;
        }

        /// <summary>
        /// Compares the ItemId instance to another object for equality.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True if the other object is equal.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ItemId);
        }

        /// <summary>
        /// Compares two ItemId instances for equality.
        /// </summary>
        /// <param name="left">The left hand value.</param>
        /// <param name="right">The right hand value.</param>
        /// <returns>True if left and right are equal otherwise false.</returns>
        public static bool operator ==(ItemId left, ItemId right)
        {
            return EqualityComparer<ItemId>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compares two ItemId instances for equality.
        /// </summary>
        /// <param name="left">The left hand value.</param>
        /// <param name="right">The right hand value.</param>
        /// <returns>True if left and right are not equal otherwise false.</returns>
        public static bool operator !=(ItemId left, ItemId right)
        {
            // Defined in terms of == so the two operators can never disagree.
            return !(left == right);
        }
    }
}
