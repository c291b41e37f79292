using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Torritix.TrustedDevice.SMBiosTableLib.SMBiosDataObjects
{
    /// <summary>
    /// Decodes a boot-list response: byte 0 is skipped, the next count bytes are list types, and
    /// the rest holds NUL-separated UTF-16 titles.
    /// </summary>
    public class BootListStructure
    {
        /// <summary>
        /// Number of boot list types available
        /// </summary>
        public uint Count { get; }
        /// <summary>
        /// Active boot list type
        /// </summary>
        public BootListType ActiveType { get; }
        /// <summary>
        /// All available boot list types
        /// </summary>
        public List<BootListType> Types { get; }
        /// <summary>
        /// Boot list titles. first item in this list aligns to first item in types, etc.
        /// </summary>
        public List<string> Titles { get; }

        /// <summary>
        /// Creates a BootListStructure from the passed byte array returned from the SMBios structure.
        /// </summary>
        /// <param name="response">full response message from the call interface structure</param>
        public BootListStructure(byte[] response, int count, int activeType)
        {
            Count = (uint)count;
            ActiveType = (BootListType)(byte)activeType;
            Types = new List<BootListType>();
            Titles = new List<string>();
            // Type bytes start at offset 1. For example, with count=2 the types are bytes 1 and 2,
            // and titles begin at byte 3.
            int resOffset = 1;
            for (uint i = 0; i < Count; ++i)
            {
                // The response must hold at least count+1 bytes, or indexing throws.
                Types.Add((BootListType)response[resOffset + i]);
            }
            // typeArrayEnd = index of first title symbol
            var typeArrayEnd = resOffset + Count;
            var titleArrayLen = response.Length - typeArrayEnd;
            // Deal with the one-time bug where extra zero-length symbol appended to final title symbol array... ugh.
            if (titleArrayLen % 2 == 1)
            {
                --titleArrayLen;
            }
            byte[] titleArray = new byte[titleArrayLen];
            Buffer.BlockCopy(response, (int)typeArrayEnd, titleArray, 0, titleArray.Length);

            string titlesStr = Encoding.Unicode.GetString(titleArray);
            // Empty entries from repeated or trailing NULs are dropped, so Titles can end up
            // shorter than Types.
            Titles = titlesStr.Split('\0').Where(x => x.Length > 0).ToList();
        }
    }
}
