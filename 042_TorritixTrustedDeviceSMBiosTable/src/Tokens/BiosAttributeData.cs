/*
 * Holds a decoded attribute value, either a bool or a ushort carried in a Variant, together with
 * its raw ushort and a min and max bound.
 */
using Torritix.TrustedDevice.Common;

namespace Torritix.TrustedDevice.SMBiosTableLib.Tokens
{
    public class BiosAttributeData : IBiosAttributeData
    {
        public BiosAttributeData(Variant<bool, ushort> value, ushort rawValue, ushort min, ushort max)
        {
            Value = value;
            RawValue = rawValue;
            Min = min;
            Max = max;
        }

        /// <summary>
        /// The bool and ushort overloads wrap the value in a Variant and pass everything to the
        /// first constructor.
        /// </summary>
        public BiosAttributeData(bool value, ushort rawValue, ushort min, ushort max) :
            this(new Variant<bool, ushort>(value), rawValue, min, max)
        { }

        public BiosAttributeData(ushort value, ushort rawValue, ushort min, ushort max) :
            this(new Variant<bool, ushort>(value), rawValue, min, max)
        { }

        public Variant<bool, ushort> Value { get; }

        public ushort RawValue { get; }

        public ushort Min { get; }

        public ushort Max { get; }
    }
}
