using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Torritix.Scv.Measurement.Interfaces;

namespace Torritix.Scv.Measurement
{
    /// <summary>
    /// Walks the raw table record by record, pairing each formatted record with its trailing string
    /// set and adding selected types to the measurements.
    /// </summary>
    public class SMBiosEnumerator
    {
        private readonly ISMBiosReader _reader;

        // The different values in the smbios table
        private const int SmBiosTableTypeOffset = 0;
        private const int SmBiosTableLengthOffset = 1;
        /// <summary>
        /// Type 127 marks the end of the table; walking stops there even if bytes remain.
        /// </summary>
        private const int SmBiosTableEndOfTableType = 127;

        // All of the different header types that we are measuring
        private const int Type1SystemInformationId = 1;
        private const int Type2BaseBoardInformationId = 2;
        private const int Type4CpuInformationId = 4;
        private const int Type17MemoryInformationId = 17;

        /// <summary>
        /// Index 0 yields the replacement and any other index n yields the nth string, so an index
        /// past the end of stringsFound throws. Results are trimmed, so whitespace-only strings
        /// compare equal to empty.
        /// </summary>
        private static string GetStringForIndex(byte index, List<string> stringsFound, string replacement="")
        {
            string result = index == 0 ? replacement : stringsFound[index - 1];
            return result.Trim();
        }

        private static void MeasureComponent(MeasuredComponents measurements, byte[] rawDataSpan, List<string> stringsFound,
            byte structureType)
        {
            switch (structureType)
            {
                case Type1SystemInformationId:
                    Type1SystemInformation type1 = Type1SystemInformation.Load(rawDataSpan);

                    measurements.System.Add(new HardwareComponent
                    {
                        Manufacturer = GetStringForIndex(type1.Manufacturer, stringsFound),
                        Model = GetStringForIndex(type1.ProductName, stringsFound),
                        Revision = GetStringForIndex(type1.Version, stringsFound, "Unknown"),
                        Serial = GetStringForIndex(type1.SerialNumber, stringsFound)
                    });
                    break;
                case Type2BaseBoardInformationId:
                    Type2BaseBoardInformation type2 = Type2BaseBoardInformation.Load(rawDataSpan);
                    measurements.Motherboard.Add(new HardwareComponent
                    {
                        Manufacturer = GetStringForIndex(type2.Manufacturer, stringsFound),
                        Model = GetStringForIndex(type2.Product, stringsFound),
                        Revision = GetStringForIndex(type2.Version, stringsFound),
                        Serial = GetStringForIndex(type2.SerialNumber, stringsFound)
                    });
                    break;
                case Type4CpuInformationId:
                    Type4CpuInformation type4 = Type4CpuInformation.Load(rawDataSpan);

                    measurements.CPU.Add(new HardwareComponent
                    {
                        Manufacturer = GetStringForIndex(type4.ProcessorManufacturer, stringsFound),
                        Model = type4.ProcessorFamily.ToString(),
                        Revision = GetStringForIndex(type4.ProcessorVersion, stringsFound),
                        Serial =  ""
                    });
                    break;
                case Type17MemoryInformationId:

                    Type17MemoryInformation type17 = Type17MemoryInformation.Load(rawDataSpan);
                    HardwareComponent memoryToMeasure = new HardwareComponent
                    {
                        Manufacturer = GetStringForIndex(type17.Manufacturer, stringsFound),
                        Model = GetStringForIndex(type17.PartNumber, stringsFound),
                        Revision = GetStringForIndex(type17.AssetTag, stringsFound),
                        Serial = GetStringForIndex(type17.SerialNumber, stringsFound)
                    };
                    // Slots with no manufacturer, part number, asset tag or serial are skipped, so
                    // unpopulated sockets do not appear in the memory list.
                    if (memoryToMeasure.Manufacturer != string.Empty || memoryToMeasure.Model != string.Empty ||
                        memoryToMeasure.Revision != string.Empty || memoryToMeasure.Serial != string.Empty)
                    {
                        measurements.Memory.Add(memoryToMeasure);
                    }

                    break;
            }
        }

        /// <summary>
        /// Construct an instance of an SMBiosEnumerator class. Query the SMBios table to do this.
        /// </summary>
        public SMBiosEnumerator(ISMBiosReader reader)
        {
            _reader = reader;
        }
        // Process the remainder of the strings, returning the new processing offset

        private static int ProcessSmbiosBlockInnerLoop(
            int pos, // Position in table that we are currently processing
            byte[] smbios,
            List<string> stringsFound)
        {
            while (true)
            {
                if (pos >= smbios.Length)
                {
                    throw new MalformedSMBiosTableException("String processing exceeded SMBios range");
                }

                // Terminating strings are null.  Get next string length by finding next termination point.
                int idx = Array.IndexOf(smbios, (byte) 0, pos);
                // Array.IndexOf returns lower bound minus one, here -1, when no zero byte follows
                // pos.
                if (idx == smbios.GetLowerBound(0) - 1)
                {
                    // Couldn't find a null so the table is malformed
                    throw new MalformedSMBiosTableException("End of string not found");
                }

                // smbios length up to that string's null
                int strLen = idx - pos;
                int start = pos;

                // Continue after the 0x0. String is already UTF-8 encoded.
                pos = idx + 1;

                // If strLen==0 then we've hit the case we're looking for. Two 0x0's in a row.
                if (strLen == 0)
                {
                    // An empty string means the second zero of the double terminator was consumed;
                    // pos now points at the next record.
                    break;
                }

                // Include all string information
                stringsFound.Add(
                    Encoding.UTF8.GetString(
                        smbios.Skip(start).Take(strLen).ToArray()));
            }

            // Returned position is just past the double zero, e.g. strings "A" and "B" starting at
            // 10 occupy 10 to 14 and return 15.
            return pos;
        }


        public void GetMeasuredComponents(MeasuredComponents measurements)
        {
            byte[] smbios = _reader.GetBytes();
            int i = 0;

            while (true)
            {
                // Break if the reading of two bytes will exceed smbios space.
                if (smbios.Length < i + 2)
                {
                    break;
                }

                byte structureType = smbios[i + SmBiosTableTypeOffset];
                byte recordLength = smbios[i + SmBiosTableLengthOffset];
                if (structureType == SmBiosTableEndOfTableType)
                {
                    break;
                }

                // The record length counts only the formatted part, from the type byte, not the
                // strings after it.
                if (smbios.Length < i + recordLength)
                {
                    throw new MalformedSMBiosTableException("Record processing would exceeded SMBios range");
                }

                // We want to copy this into its own byte array
                byte[] rawData = smbios.Skip(i).Take(recordLength).ToArray();

                // A length of zero would not advance past the header; the string section is then
                // read starting at the type byte.
                i += recordLength;
                List<string> stringsFound = new List<string>();

                // Process strings
                // Spec: 0x0 terminates end of strings. Ends with 0x0.
                if (i + 2 > smbios.Length)
                {
                    throw new MalformedSMBiosTableException("String processing would exceeded SMBios range");
                }

                if (smbios[i] != 0)
                {
                    // Starting off with some non-zero bytes so process the strings
                    i = ProcessSmbiosBlockInnerLoop(i, smbios, stringsFound);
                }
                else
                {
                    // A record with no strings must end in exactly two zeros; a lone zero followed
                    // by data is rejected.
                    if (smbios[i + 1] != 0)
                    {
                        throw new MalformedSMBiosTableException("Corrupt SMBios string terminator");
                    }

                    i += 2;
                }

                // Measured only after strings are collected, since the string indexes in rawData
                // refer to stringsFound.
                MeasureComponent(measurements, rawData, stringsFound, structureType);
            }
        }
    }
}
