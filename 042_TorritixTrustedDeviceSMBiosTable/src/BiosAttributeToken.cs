/*
 * Holds one token entry (token number, location and value-or-length) and works out its kind by
 * matching the token number against the inclusive ranges set by BiosKindRangeAttribute on
 * BiosAttributeKind members. The match is made by reflection on the first read of AttributeKind,
 * and a found kind is kept in _kind for later reads.
 */
using System;

namespace Torritix.TrustedDevice.SMBiosTableLib
{
    public class BiosAttributeToken : IBiosAttributeToken
    {
        /// <summary>
        /// Null until a range has matched; a miss is never stored, so an unmatched token repeats
        /// the reflection scan on every read.
        /// </summary>
        private BiosAttributeKind? _kind;
        private const ushort NonBooleanValOrLen = 0xFFFF;

        public BiosAttributeToken(ushort token, ushort location, ushort valueOrLength)
        {
            Token = token;
            Location = location;
            ValueOrLength = valueOrLength;
        }

        public ushort Token { get; }

        public ushort Location { get; }

        public ushort ValueOrLength { get; }

        /// <summary>
        /// A ValueOrLength of 0xFFFF marks a non-boolean entry; any other value, such as 0x0001,
        /// makes IsBoolean true.
        /// </summary>
        public bool IsBoolean => ValueOrLength != NonBooleanValOrLen;

        public BiosAttributeKind AttributeKind
        {
            get
            {
                if (_kind != null)
                {
                    return _kind.Value;
                }

                return CalculateKind();
            }
        }

        private BiosAttributeKind CalculateKind()
        {
            if (_kind != null)
            {
                return _kind.Value;
            }

            var type = typeof(BiosAttributeKind);
            // Members are tried in the order Enum.GetValues returns them, and members without a
            // range attribute are skipped.
            foreach (ushort val in Enum.GetValues(type))
            {
                string name = type.GetEnumName(val);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                var member = type.GetMember(name);
                if (member.Length <= 0)
                {
                    continue;
                }

                var attrArr = member[0].GetCustomAttributes(typeof(BiosKindRangeAttribute), false);
                if (attrArr.Length <= 0)
                {
                    continue;
                }

                var instAttr = attrArr[0] as BiosKindRangeAttribute;
                // Both bounds are inclusive: with Min 0x0100 and Max 0x01FF, tokens 0x0100 and
                // 0x01FF match but 0x0200 does not.
                if (instAttr == null || (Token < instAttr.Min || Token > instAttr.Max))
                {
                    continue;
                }

                _kind = (BiosAttributeKind)val;
                return _kind.Value;
            }

            // Returned, and not cached, when no member's range contains the token.
            return BiosAttributeKind.EndOfTableToken;
        }
    }
}
