/*
 * Lays out a block of fields at fixed byte offsets for interop: two 16-bit fields, four 32-bit
 * arguments, four result slots, four SECKEYPARAM slots and a length, with every field also marked
 * for data-contract serialization.
 */
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand;

namespace Torritix.TrustedDevice.SMBiosTableLib.SmbiosStrategy
{

    [StructLayout(LayoutKind.Explicit)]
    [DataContract]
    public class SMBIOSCI
    {
        [FieldOffset(0)]
        [DataMember]
        public ushort Class;

        [FieldOffset(2)]
        [DataMember]
        public ushort Select;

        [FieldOffset(4)]
        [DataMember]
        public uint Arg1;

        [FieldOffset(8)]
        [DataMember]
        public uint Arg2;

        [FieldOffset(12)]
        [DataMember]
        public uint Arg3;

        [FieldOffset(16)]
        [DataMember]
        public uint Arg4;

        /// <summary>
        /// Each new instance starts with Res1 at -3 until something overwrites it.
        /// </summary>
        [FieldOffset(20)]
        [DataMember]
        public int Res1 = -3;

        [FieldOffset(24)]
        [DataMember]
        public uint Res2;

        [FieldOffset(28)]
        [DataMember]
        public uint Res3;

        [FieldOffset(32)]
        [DataMember]
        public uint Res4;

        /// <summary>
        /// The four SECKEYPARAM slots sit one byte apart, at offsets 36 to 39.
        /// </summary>
        [FieldOffset(36)]
        [DataMember]
        public SECKEYPARAM valPtr0;

        [FieldOffset(37)]
        [DataMember]
        public SECKEYPARAM valPtr1;

        [FieldOffset(38)]
        [DataMember]
        public SECKEYPARAM valPtr2;

        [FieldOffset(39)]
        [DataMember]
        public SECKEYPARAM valPtr3;

        /// <summary>
        /// The default of 44 matches the end of this layout: BufferLength starts at offset 40 and
        /// takes 4 bytes.
        /// </summary>
        [FieldOffset(40)]
        [DataMember]
        public uint BufferLength = 1 * 44;
    }

}
