using System.Collections.Generic;

using Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;

namespace Torritix.TrustedDevice.SMBiosTableLib.Implementations
{
    /// <summary>
    /// Comparison Class for IPldmConsolidatedValues
    /// </summary>
    public class IPldmConsolidatedValueEqualityComparer : EqualityComparer<IPldmConsolidatedValue>
    {
        /// <summary>
        /// Compares two IPldmConsolidatedValues for equality
        /// </summary>
        /// <remarks>
        /// By default a direct equivalency test will be performed
        /// If the path taken is not the case - then a type specific test will be performed.
        /// </remarks>
        /// <param name="x">A non-null IPldmConsolidatedValue</param>
        /// <param name="y">A non-null IPldmConsolidatedValue</param>
        /// <returns>True if and only if x is equal to y.</returns>
        public override bool Equals(IPldmConsolidatedValue x, IPldmConsolidatedValue y)
        {
            // This also covers both arguments being null, which compare equal.
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if ((x == null) || (y == null))
            {
                return false;
            }

            if (x.AttributeName != y.AttributeName)
            {
                return false;
            }

            // The ReadOnly flag is masked off, so read-only and writable copies of an attribute
            // compare equal.
            var xType = (PldmAttributeType)((byte)x.AttributeType & (byte)(~PldmAttributeType.ReadOnly));
            var yType =  (PldmAttributeType)((byte)y.AttributeType & (byte)(~PldmAttributeType.ReadOnly));

            if (xType != yType)
            {
                return false;
            }

            bool isEqual = false;
            // Any type other than integer, string or enumeration is never equal, even to a
            // distinct object with the same values.
            switch (xType)
            {
                case PldmAttributeType.BiosInteger:
                    isEqual = x.IntegerValue == y.IntegerValue;
                    break;
                case PldmAttributeType.BiosString:
                    isEqual = x.StringValue == y.StringValue;
                    break;
                case PldmAttributeType.BiosEnumeration:
                    // Enumerations compare as their comma-joined list, so the order of values
                    // matters.
                    isEqual = x.RelevantValueAsString() == y.RelevantValueAsString();
                    break;
            }

            return isEqual;
        }

        /// <summary>
        /// Generates a HashCode for the record
        /// </summary>
        /// <remarks>
        /// The read-only flag is removed from the record to normalize the type.
        ///
        /// The HashCode is then generated from based on the AttributeName, the type, and the value of the attribute.
        ///
        /// </remarks>
        /// <param name="obj">A Non-Null IPldmConsolidatedValue</param>
        /// <returns>The HashCode of the IPldmConsolidatedValue</returns>
        public override int GetHashCode(IPldmConsolidatedValue obj)
        {
                // This must use the same ReadOnly mask and value choice as Equals, so equal items
                // hash alike.
                var type = (PldmAttributeType)((byte)obj.AttributeType & (byte)(~PldmAttributeType.ReadOnly));
                int hashCode = 0;

                // This throws if AttributeName is null; a null StringValue on a string attribute
                // throws too.
                hashCode ^= obj.AttributeName.GetHashCode();
                hashCode ^= type.GetHashCode();

                switch(type)
                {
                    case PldmAttributeType.BiosInteger:
                        hashCode ^= obj.IntegerValue.GetHashCode();
                        break;
                    case PldmAttributeType.BiosString:
                        hashCode ^= obj.StringValue.GetHashCode();
                        break;
                    case PldmAttributeType.BiosEnumeration:
                        hashCode ^= obj.RelevantValueAsString().GetHashCode();
                        break;
                }
                return hashCode;
        }
    }
}
