using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;
using Torritix.TrustedDevice.SMBiosTableLib.SMBiosDataObjects;
using System.Text;

namespace Torritix.TrustedDevice.SMBiosTableLib
{
    /// <summary>
    /// Splits the raw table into structures and extracts attribute tokens from the
    /// calling-interface structure, type 218.
    /// </summary>
    public class SMBiosTable : ISMBiosTable
    {
        readonly ISMBiosReader _reader;
        private const int SmBiosTableTypeOffset = 0;
        private const int SmBiosTableLengthOffset = 1;
        private const int SmBiosTableHandleOffset = 2;
        private const int SmBiosTableEndOfTableType = 127;
        /// <summary>
        /// Token entries start 11 bytes into the formatted area and are 6 bytes each: token,
        /// location, then value-or-length, each a ushort.
        /// </summary>
        private const int TableDATokenArrayOffset = 11;
        private const int TableDATokenArrayEntryLength = 6;
        private const ushort TableDAEndOfTableToken = 65535;
        private readonly byte CallingInterfaceStructureType = 218;

        /// <summary>
        /// Inject the SMBios table, to ensure that unit test capability exists.
        /// </summary>
        /// <param name="reader">reader used to request SMBios data from OS-specific sources</param>
        public SMBiosTable(ISMBiosReader reader)
        {
            _reader = reader;
        }

        /// <summary>
        /// Yields (token, location, valueOrLength) tuples in table order. It reads every type-218
        /// structure, not only the first, and re-reads the table on each enumeration.
        /// </summary>
        public IEnumerable<Tuple<ushort, ushort, ushort>> GetAttributeTokens()
        {
            IEnumerable<ISMBiosStructure> smbios = GetSMBiosStructures();

            // Find the correct structure to make the calls against.
            foreach (ISMBiosStructure structure in smbios)
            {
                if (structure.StructureType == CallingInterfaceStructureType)
                {
                    // Parse the attributes from the structure
                    for (int tokenEntry = TableDATokenArrayOffset; tokenEntry + TableDATokenArrayEntryLength <= structure.FormattedData.Length; tokenEntry += TableDATokenArrayEntryLength)
                    {
                        var tokenValue = BitConverter.ToUInt16(structure.FormattedData, tokenEntry);
                        var tokenLocation = BitConverter.ToUInt16(structure.FormattedData, tokenEntry + sizeof(ushort));
                        var valueOrLength = BitConverter.ToUInt16(structure.FormattedData, tokenEntry + (sizeof(ushort) * 2));
                        // Token 0xFFFF ends the array for this structure; the other two fields are
                        // read first, but the entry is not yielded.
                        if (tokenValue == TableDAEndOfTableToken)
                        {
                            break;
                        }

                        yield return new Tuple<ushort, ushort, ushort>(tokenValue, tokenLocation, valueOrLength);
                    }
                }
            }
        }

        /// <summary>
        /// Lazily walks the table as header plus formatted area, then a string set ended by a
        /// double NUL. It stops at end-of-table type 127 or at truncation, and throws on a
        /// malformed string section.
        /// </summary>
        IEnumerable<ISMBiosStructure> GetSMBiosStructures()
        {
            byte[] smbios = _reader.GetBytes();
            int pos = 0;
            while (true)
            {
                // The header reads need pos+2 bytes, so pos+2 must not exceed the length.
                if (pos + 2 > smbios.Length)
                {
                    // Too small to be valid
                    yield break;
                }

                byte structureType = smbios[pos + SmBiosTableTypeOffset];
                byte structureLength = smbios[pos + SmBiosTableLengthOffset];
                // Only the low byte of the two-byte handle is read, so handles above 255 are
                // truncated.
                byte structureHandle = smbios[pos + SmBiosTableHandleOffset];
                // A structure whose declared length runs past the buffer ends the walk quietly
                // instead of throwing.
                if (structureType == SmBiosTableEndOfTableType || smbios.Length < pos + structureLength)
                {
                    // clearly not more data or structure overruns SMBios
                    yield break;
                }

                // The header and formatted area of the structure should now be ready to be retrieved
                var formattedSection = smbios.Skip(pos).Take(structureLength).ToArray();

                // The unformatted section starts right after the formatted area and runs through
                // both terminating NULs.
                var unformattedBegin = pos + structureLength;

                pos += structureLength;

                // The string section is next. Get those.
                List<string> strings = new List<string>();
                // Even an empty string set needs two bytes, the pair of NULs.
                if (pos + 2 > smbios.Length)
                {
                    // There's not enough space left to get both needed terminators.
                    throw new MalformedSMBiosTableException("String processing would exceeded SMBios range");
                }

                // A non-zero first byte means at least one string; each ends in a NUL, and an
                // empty string marks the end of the set.
                if (smbios[pos] != 0)
                {
                    // populate strings array
                    while (true)
                    {
                        if (pos >= smbios.Length)
                        {
                            throw new MalformedSMBiosTableException("String processing exceeded SMBios range");
                        }

                        // Try to find the next string terminator
                        int terminator = Array.IndexOf(smbios, (byte)0, pos);
                        // Array.IndexOf returns lower bound minus one, which is -1 for a normal
                        // array, when there is no NUL left.
                        if (terminator == smbios.GetLowerBound(0) - 1)
                        {
                            // Didn't find it and overran the buffer.
                            throw new MalformedSMBiosTableException("End of string not found");
                        }

                        int begin = pos;
                        pos = terminator + 1;
                        // An immediate NUL is the second terminator; pos has already moved past
                        // it.
                        if (terminator == begin)
                        {
                            // This is the end of the string section
                            break;
                        }

                        // Strings in SMBios are assumed to be ASCII.
                        strings.Add(Encoding.ASCII.GetString(smbios.Skip(begin).Take(terminator - begin).ToArray()));
                    }
                }
                else
                {
                    // With no strings, the two bytes must both be NUL.
                    if (smbios[pos + 1] != 0)
                    {
                        throw new MalformedSMBiosTableException("Corrupt SMBios structure terminator");
                    }
                    pos += 2;
                }

                var unformattedSection = smbios.Skip(unformattedBegin).Take(pos - unformattedBegin).ToArray();

                yield return new SMBiosStructure(formattedSection, unformattedSection, strings, structureType, structureHandle);
            }
        }
    }
}
