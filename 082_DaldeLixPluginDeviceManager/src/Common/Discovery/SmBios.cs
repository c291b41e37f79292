/*
 * Finds the system serial number by walking the raw SMBIOS structure table. SmBiosReader supplies
 * the table bytes from a file and returns null when that file is absent. SmBiosServiceTag accepts
 * any ISmBiosReader and steps from structure to structure until it reaches System Information
 * (type 1) or the end-of-table structure (type 127). It then reads the string that structure's
 * serial number field points to. A missing table, no type 1 structure, or any exception while
 * parsing all give null, with exceptions logged when a log is given.
 */
using System;
using System.IO;
using System.Text;
using DaldeLix.Common;
using DaldeLix.Plugin.DeviceManager.Common.Discovery.Interfaces;

namespace DaldeLix.Plugin.DeviceManager.Common.Discovery.Interfaces
{
    /// <summary>Reads the raw SMBIOS structure table of this machine.</summary>
    public interface ISmBiosReader
    {
        /// <summary>The structure table, or null when the machine exposes none.</summary>
        byte[] ReadTable();
    }
}

namespace DaldeLix.Plugin.DeviceManager.Common.Discovery
{
    /// <summary>
    /// The SMBIOS table as the kernel exposes it (/sys/firmware/dmi/tables/DMI), or the table file named by
    /// DALDELIX_SMBIOS_TABLE.
    /// </summary>
    public class SmBiosReader : ISmBiosReader
    {
        public byte[] ReadTable()
        {
            var path = Environment.GetEnvironmentVariable("DALDELIX_SMBIOS_TABLE");
            if (string.IsNullOrEmpty(path))
            {
                path = "/sys/firmware/dmi/tables/DMI";
            }
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }

    /// <summary>The service tag: the serial number of the System Information structure (type 1).</summary>
    public class SmBiosServiceTag
    {
        private readonly ISmBiosReader _reader;

        public SmBiosServiceTag(ISmBiosReader reader)
        {
            _reader = reader ?? throw new ArgumentNullException(nameof(reader));
        }

        public string GetServiceTag(ILog log)
        {
            try
            {
                var table = _reader.ReadTable();
                // Each structure starts with a 4-byte header (type, length); length covers only
                // the formatted part, after which come strings ended by two zero bytes, scanned to
                // find the next structure.
                for (int pos = 0; table != null && pos + 4 <= table.Length;)
                {
                    int type = table[pos], length = table[pos + 1];
                    int strings = pos + length, end = strings;
                    while (end + 1 < table.Length && (table[end] != 0 || table[end + 1] != 0))
                    {
                        end++;
                    }
                    // Offset 7 of a type 1 structure holds the serial number's string number;
                    // length > 7 ensures that byte lies inside the formatted part.
                    if (type == 1 && length > 7)
                    {
                        return StringAt(table, strings, table[pos + 7])?.Trim();
                    }
                    if (type == 127)
                    {
                        break;
                    }
                    pos = end + 2;
                }
            }
            catch (Exception e)
            {
                log?.Error("Reading the SMBIOS table failed: " + e.Message);
            }
            return null;
        }

        private static string StringAt(byte[] table, int start, int index)
        {
            // Strings are numbered from 1; index 0 means no string, and a zero byte at the start
            // means an empty set, both giving null. For "AB\0CD\0\0" and index 2: n=1 moves pos to
            // 3, n=2 returns "CD".
            for (int n = 1, pos = start; index > 0 && pos < table.Length && table[pos] != 0; n++)
            {
                int end = Array.IndexOf(table, (byte)0, pos);
                if (n == index)
                {
                    return Encoding.ASCII.GetString(table, pos, end - pos);
                }
                pos = end + 1;
            }
            return null;
        }
    }
}
