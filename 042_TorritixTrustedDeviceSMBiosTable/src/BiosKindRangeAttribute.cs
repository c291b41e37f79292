/*
 * Attaches an inclusive token range to an enum member, which BiosAttributeToken reads to pick a
 * token's kind.
 */
using System;

namespace Torritix.TrustedDevice.SMBiosTableLib
{
    class BiosKindRangeAttribute : System.Attribute
    {
        public BiosKindRangeAttribute(ushort Min, ushort Max)
        {
            this.Min = Min;
            this.Max = Max;
        }

        public ushort Min { get; }
        public ushort Max { get; }
    }
}
