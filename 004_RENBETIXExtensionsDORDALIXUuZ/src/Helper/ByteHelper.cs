using System;
using System.Collections;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Helper
{
    /// <summary>
    /// Byte conversions of the UuZ card fields. Numbers are stored big-endian (most significant byte first).
    /// </summary>
    public static class ByteHelper
    {
        public static byte[] ConvertInt16ToByteArrayOfLength2(short value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        public static int ConvertArrayOfTwoBytesToInt32(this byte[] twoBytes)
        {
            return (twoBytes[0] << 8) | twoBytes[1];
        }

        /// <summary>
        /// Bit 0 of the array is the least significant bit of the byte.
        /// </summary>
        public static byte ConvertBitArrayOfLength8_ToByte(BitArray bits)
        {
            var result = new byte[1];
            bits.CopyTo(result, 0);
            return result[0];
        }

        /// <summary>
        /// Two upper-case hex digits a byte, no separators, for example { 0x00, 0xFF } gives "00FF".
        /// </summary>
        public static string ConvertByteArrayToHexString(this byte[] bytes)
        {
            return Convert.ToHexString(bytes);
        }
    }
}
