/*
 * Obsolete card-layout constants: a file id, an access value and a start offset, plus byte-array
 * identifiers replaced by the string fields of GlobalUuZConsts.
 */
using System;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Globales
{
    [Obsolete("Use GlobalUuZConsts")]
    public static class MifareDesfireUuZConsts
    {
        public static byte FileId = 0;

        public static byte Access = 1;

        public static byte StartOffset = 7;


        /// <summary>
        /// Each array is one shared public instance, so changing an element changes it for every
        /// reader.
        /// </summary>
        [Obsolete("Use GlobalUuZConsts")]
        public static byte[] ApplicationId = new byte[] { 0x73, 0x17, 0xF5 };

        [Obsolete("Use GlobalUuZConsts")]
        public static byte[] AuthSegmentHeader = new byte[] { 0x84, 0x1C };

        [Obsolete("Use GlobalUuZConsts")]
        public static byte[] ProjectSegmentHeader = new byte[] { 0xA2, 0x6A };
    }
}
