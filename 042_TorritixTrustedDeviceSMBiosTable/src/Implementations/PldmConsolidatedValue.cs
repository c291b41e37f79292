using System;
using System.Linq;
using System.Collections.Generic;

using Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;

namespace Torritix.TrustedDevice.SMBiosTableLib.Implementations
{
    /// <summary>
    /// Container class for PldmConsolidateValues to consolidate code
    /// </summary>
    public class PldmConsolidatedValue : IPldmConsolidatedValue
    {
        /// <summary>
        /// Returns the backing AttributeName
        /// </summary>
        public string AttributeName { get; set; }

        /// <summary>
        /// Returns the backing AttributeType
        /// </summary>
        public PldmAttributeType AttributeType { get; set; }

        /// <summary>
        /// Returns the backing IntegerValue
        /// </summary>
        public ulong IntegerValue { get; set; }

        /// <summary>
        /// Returns the backing StringValue
        /// </summary>
        public string StringValue { get; set;}

        /// <summary>
        /// Returns the backing EnumerationValues
        /// </summary>
        public List<string> EnumerationValues { get; set; }

        /// <summary>
        /// Returns the relevant value based off the value of AttributeType member
        /// </summary>
        /// <returns>relevant AttributeType value as a string</returns>
        public string RelevantValueAsString()
        {
            // Integers are rendered in decimal. An empty or null enumeration, or an unknown type,
            // gives an empty string.
            switch (AttributeType.RemoveReadOnly())
            {
                case PldmAttributeType.BiosInteger:
                    return $"{IntegerValue}";
                case PldmAttributeType.BiosString:
                    return StringValue;
                case PldmAttributeType.BiosEnumeration:
                    if ((EnumerationValues != null) && EnumerationValues.Any())
                    {
                        return EnumerationValues.Aggregate((left, right) => left + "," + right);
                    }
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the relevant value based off the value of AttributeType member
        /// </summary>
        /// <returns>relevant AttributeType value as an object</returns>
        /// <remarks>Integer Values are unsigned long</remarks>
        public object GetValue()
        {
            // Returns null where RelevantValueAsString would return an empty string.
            switch (AttributeType.RemoveReadOnly())
            {
                case PldmAttributeType.BiosInteger:
                    return IntegerValue;
                case PldmAttributeType.BiosString:
                    return StringValue;
                case PldmAttributeType.BiosEnumeration:
                    if ((EnumerationValues != null) && EnumerationValues.Any())
                    {
                        return EnumerationValues.Aggregate((left,right) => left + "," + right);
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// Checks that the value matching the AttributeType is present
        /// </summary>
        public void Validate()
        {
            // Integer always passes, since ulong always has a value. A string needs a non-null
            // value, an enumeration at least one value, and any other type throws.
            switch(AttributeType.RemoveReadOnly())
            {
                case PldmAttributeType.BiosInteger:
                    return;
                case PldmAttributeType.BiosString:
                    if (StringValue != null)
                    {
                        return;
                    }
                    break;
                case PldmAttributeType.BiosEnumeration:
                    if (EnumerationValues != null && EnumerationValues.Any())
                    {
                        return;
                    }
                    break;
            }
            throw new InvalidOperationException($"PldmConsolidatedValue failed to understand '{AttributeName}' with type {(byte)AttributeType}");
        }

        /// <summary>
        /// Renders the solidated value into its JSON representation
        /// </summary>
        /// <returns>A JSON string of the relevant data</returns>
        public string ToJson()
        {
            switch (AttributeType.RemoveReadOnly())
            {
                // Nothing is escaped, so quotes or backslashes inside values pass into the output
                // unchanged.
                case PldmAttributeType.BiosInteger:
                    return $"{IntegerValue}";
                case PldmAttributeType.BiosString:
                    return $"\"{StringValue}\"";
                case PldmAttributeType.BiosEnumeration:
                    if ((EnumerationValues != null) && EnumerationValues.Any())
                    {
                        return $"[{EnumerationValues.Select(x => $"\"{x}\"").Aggregate((left,right) => left + "," + right)}]";
                    }
                    // An empty or null enumeration is written as an empty JSON array rather than
                    // throwing, unlike Validate.
                    return $"[]";
                default:
                    throw new InvalidOperationException($"PldmConsolidatedValue failed to understand '{AttributeName}' with type {(byte)AttributeType}");
            }
        }
    }
}
