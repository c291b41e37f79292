using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Torritix.GalveVex.Sdk.Common.Identifiers
{
    /// <summary>
    /// Base wrapper type around a System.Guid instance.
    /// </summary>
    [Serializable]
    public abstract class GuidIdentifier<T> : IEquatable<T>
        where T : GuidIdentifier<T>
    {
        /// <summary>
        /// Internal guid value.
        /// </summary>
        [JsonProperty]
        protected Guid Value { get; set; }

        /// <summary>
        /// Constructs a new instance using the supplied Guid instance value.
        /// </summary>
        /// <param name="value">The Guid value, which must not be empty.</param>
        [JsonConstructor]
        private GuidIdentifier(Guid value)
        {
            // Guid.Empty is rejected, so every instance wraps a non-empty value; parsing
            // "00000000-0000-0000-0000-000000000000" also lands here and throws.
            if (value == Guid.Empty)
                throw new ArgumentException("Invalid empty GUID", nameof(value));
            Value = value;
        }

        /// <summary>
        /// Constructs a new instance around the Guid parsed from a string.
        /// Any GUID formats compatible with Guid.Parse(string) is accepted.
        /// Invalid values cause FormatException to be thrown.
        /// </summary>
        /// <param name="value">The Guid string value.</param>
        public GuidIdentifier(string value) : this(Guid.Parse(value))
        { }        

        /// <summary>
        /// Generates a new instance random instance
        /// wrapping a newly created Guid value.
        /// </summary>
        /// <returns>The new instance.</returns>
        public static T New()
        {
            // Relies on each subclass exposing a public constructor taking one string; a subclass
            // without one fails here at run time, not at compile time.
            return (T) Activator.CreateInstance(typeof(T), Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Compares the Guid instance to another object for equality.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True if the other object is equal.</returns>
        public override bool Equals(object obj)
        {
            // An object of another identifier type becomes null through the cast, so ids of
            // different types never compare equal even when they hold the same Guid.
            return Equals(obj as T);
        }

        /// <summary>
        /// Compares the instance to another instance for equality.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns>True if the other instance is equal.</returns>
        public virtual bool Equals(T other)
        {
            // A null other lifts to Guid? and compares unequal, so Equals(null) returns false
            // instead of throwing.
            return Value.Equals(other?.Value);
        }

        /// <summary>
        /// Returns the hashcode for the instance.
        /// </summary>
        /// <returns>The hashcode.</returns>
        public override int GetHashCode()
        {
            // Hash follows the Guid alone, which matches Equals as long as equality stays
            // value-based.
            return Value.GetHashCode();
        }

        /// <summary>
        /// Returns the string representation of the instance.
        /// </summary>
        /// <returns>The string value.</returns>
        public override string ToString()
        {
            return Value.ToString();
        }

        /// <summary>
        /// Compares two GuidIdentifier instances for equality.
        /// </summary>
        /// <param name="left">The left hand value.</param>
        /// <param name="right">The right hand value.</param>
        /// <returns>True if left and right are equal otherwise false.</returns>
        public static bool operator == (GuidIdentifier<T> left, GuidIdentifier<T> right)
        {
            // Routes through the virtual Equals, so null on either side is handled and two nulls
            // compare equal.
            return EqualityComparer<GuidIdentifier<T>>.Default.Equals(left, right);
        }

        /// <summary>
        /// Compares two GuidIdentifier instances for equality.
        /// </summary>
        /// <param name="left">The left hand value.</param>
        /// <param name="right">The right hand value.</param>
        /// <returns>True if left and right are not equal otherwise false.</returns>
        public static bool operator != (GuidIdentifier<T> left, GuidIdentifier<T> right)
        {
            // Defined in terms of == so the two operators can never disagree.
            return !(left == right);
        }
    }
}
