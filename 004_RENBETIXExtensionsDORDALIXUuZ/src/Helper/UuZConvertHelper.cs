using System;
using System.Collections;
using System.Globalization;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Globales;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Helper
{
    /// <summary>
    /// Converts the fields of an authorization segment into the hex text of the card data, in the byte layout that
    /// UuZParserHelper reads and writes.
    /// </summary>
    public static class UuZConvertHelper
    {
        /// <summary>
        /// The special-function byte: the functionality in the low bits, bit 4 set when the card is always valid.
        /// </summary>
        public static string ConvertAlwaysValidAndUserCardFunctIntoSpecialFuncToHexString(EnumUserCardFunctionality userCardFunc, bool alwaysValid)
        {
            var bits = new BitArray(new[] { (byte)userCardFunc });
            bits[4] = alwaysValid;
            return ByteHelper.ConvertBitArrayOfLength8_ToByte(bits).ToString("X2");
        }

        /// <summary>
        /// A time zone of three bytes: the day mask, then the start and the end in tens of minutes ("08:35" gives 51,
        /// "24:00" gives 144).
        /// </summary>
        public static string ConvertTimeZoneInfoToTimeZoneToHexString(EnumDayMask dayMask, string zeitVon, string zeitBis)
        {
            return new[] { (byte)dayMask, (byte)(Minutes(zeitVon) / 10), (byte)(Minutes(zeitBis) / 10) }.ConvertByteArrayToHexString();
        }

        /// <summary>
        /// The validity end as four bytes of seconds since 1970 of its local clock time; a validity that is not granted
        /// is written as 0 (1970-01-01, expired).
        /// </summary>
        public static string ToUnixTimeSecondsToHexString(DateTimeOffset validityEnd, bool isValid)
        {
            if (!isValid)
            {
                return 0.ToString("X8");
            }
            if (validityEnd < GlobalUuZConsts.ValidityEndMinvalue || validityEnd > GlobalUuZConsts.ValidityEndMaxvalue)
            {
                throw new ArgumentOutOfRangeException(nameof(validityEnd), $"range for ValidityEnd is {GlobalUuZConsts.ValidityEndMinvalue} to {GlobalUuZConsts.ValidityEndMaxvalue}");
            }
            return ((uint)validityEnd.Add(validityEnd.Offset).ToUnixTimeSeconds()).ToString("X8");
        }

        /// <summary>
        /// 32 bytes, one bit a door group (group 0 is the lowest bit of the last byte).
        /// </summary>
        public static string ConvertDoorGroupIdsToHexString(int[] doorGroups)
        {
            return UuZParserHelper.ParseDoorGroupsIntArrayIntoDoorGroupsByteArray(doorGroups).ConvertByteArrayToHexString();
        }

        /// <summary>
        /// 32 bytes, up to 16 door ids of two bytes each, unused slots zero.
        /// </summary>
        public static string ConvertDoorIdsToHexString(int[] doorIds)
        {
            return UuZParserHelper.ParseDoorIdsIntArrayIntoDoorIdsByteArray(doorIds).ConvertByteArrayToHexString();
        }

        private static int Minutes(string zeit)
        {
            var parts = zeit.Split(':');
            return int.Parse(parts[0], CultureInfo.InvariantCulture) * 60 + int.Parse(parts[1], CultureInfo.InvariantCulture);
        }
    }
}
