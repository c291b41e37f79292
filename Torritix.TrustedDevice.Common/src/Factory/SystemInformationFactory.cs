/*
 * Builds the platform identity from the raw SMBIOS table. Create fills the client version and a
 * UTC timestamp, reads the whole table file, and lets the lazy Structures iterator cut it into
 * Structure views over the same byte array. Each view resolves a field to one of its trailing
 * strings or to a UUID. Without a table file, only the client fields are set and the others stay
 * null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using Torritix.TrustedDevice.Common.Helpers;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Factory
{
    /// <summary>
    /// Reads the platform's identity from the SMBIOS structure table, as the device registration does: the table
    /// the kernel exposes (/sys/firmware/dmi/tables/DMI), or the table file named by DALDELIX_SMBIOS_TABLE. BIOS
    /// version from the BIOS information (type 0); service tag (serial number), model, system UUID and image id
    /// (SKU number) from the system information (type 1).
    /// </summary>
    public class SystemInformationFactory : ISystemInformationFactory
    {
        /// <summary>
        /// An empty or unset variable falls back to the kernel table, so the variable can only
        /// redirect reading and cannot turn it off.
        /// </summary>
        public const string SmbiosTableVariable = "DALDELIX_SMBIOS_TABLE";
        public const string KernelSmbiosTable = "/sys/firmware/dmi/tables/DMI";

        private readonly ILogHelper _logHelper;

        public SystemInformationFactory(ILogHelper logHelper)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
        }

        public ISystemInformation Create()
        {
            var info = new SystemInformation
            {
                ClientVersion = new RegistryInformation().ApplicationInstallerVersion(),
                ClientTimestamp = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture)
            };

            var path = Environment.GetEnvironmentVariable(SmbiosTableVariable);
            if (string.IsNullOrEmpty(path))
            {
                path = KernelSmbiosTable;
            }

            // Only a missing file is handled here; an exception from ReadAllBytes reaches the
            // caller, for example when this process may not read the table.
            var data = File.Exists(path) ? File.ReadAllBytes(path) : null;
            if (data == null)
            {
                _logHelper.LogError($"The SMBIOS table is not available ({path})");
                return info;
            }

            // If a structure type occurs more than once, the later one's fields overwrite the
            // earlier ones, null included.
            foreach (var structure in Structures(data, 0, data.Length))
            {
                switch (structure.Type)
                {
                    case 0:
                        info.BiosVersion = structure.String(5);
                        break;
                    case 1:
                        info.ModelId = structure.String(5);
                        info.ServiceTag = structure.String(7);
                        info.HardwareId = structure.Uuid(8);
                        info.ImageId = structure.String(0x19);
                        break;
                }
            }

            _logHelper.LogInfo($"System information: ServiceTag={info.ServiceTag}, ImageId={info.ImageId}, BiosVersion={info.BiosVersion}, Model={info.ModelId}");
            return info;
        }

        /// <summary>
        /// Each pass starts at a structure header (type, formatted length and a two-byte handle, so
        /// at least 4 bytes) and ends after its string set. Example: a structure at 0 with length
        /// 0x1B, followed by "A\0B\0\0", reads "A" (terminator 0x1C) and "B" (terminator 0x1E). It
        /// stops with s at 0x1F on the closing NUL, so the next structure starts at 0x20.
        /// </summary>
        private static IEnumerable<Structure> Structures(byte[] data, int start, int end)
        {
            var pos = start;
            while (pos + 4 <= end)
            {
                var type = data[pos];
                var formattedLength = data[pos + 1];
                // Type 127 is the SMBIOS end-of-table structure. A length below the header size,
                // or one running past the buffer, leaves nothing that can be walked, so iteration
                // stops instead of throwing.
                if (type == 127 || formattedLength < 4 || pos + formattedLength > end)
                {
                    yield break;
                }

                var strings = new List<string>();
                var s = pos + formattedLength;
                while (s < end && data[s] != 0)
                {
                    var terminator = Array.IndexOf(data, (byte)0, s, end - s);
                    if (terminator < 0)
                    {
                        yield break;
                    }

                    strings.Add(Encoding.ASCII.GetString(data, s, terminator - s).Trim());
                    s = terminator + 1;
                }

                // A structure without strings ends in two NULs, one with strings in one more NUL.
                var next = strings.Count == 0 ? s + 2 : s + 1;
                yield return new Structure(type, data, pos, formattedLength, strings);
                pos = next;
            }
        }

        private sealed class Structure
        {
            private readonly byte[] _data;
            private readonly int _offset;
            private readonly int _length;
            private readonly List<string> _strings;

            public Structure(byte type, byte[] data, int offset, int length, List<string> strings)
            {
                Type = type;
                _data = data;
                _offset = offset;
                _length = length;
                _strings = strings;
            }

            public byte Type { get; }

            /// <summary>
            /// The string whose number is at the field offset; null when the structure is too short or has none.
            /// </summary>
            public string String(int fieldOffset)
            {
                // Example: a type 1 structure of length 0x19 has no byte at offset 0x19, so
                // ImageId becomes null instead of being read from the string area.
                if (fieldOffset >= _length)
                {
                    return null;
                }

                var number = _data[_offset + fieldOffset];
                // String numbers count from 1; 0 means no string, and a number past the list also
                // yields null.
                return number == 0 || number > _strings.Count ? null : _strings[number - 1];
            }

            public string Uuid(int fieldOffset)
            {
                if (fieldOffset + 16 > _length)
                {
                    return null;
                }

                var bytes = new byte[16];
                Buffer.BlockCopy(_data, _offset + fieldOffset, bytes, 0, 16);
                // The Guid byte-array constructor reads the first three groups little-endian, the
                // order SMBIOS uses for those UUID fields, and prints the hyphenated form,
                // upper-cased here.
                return new Guid(bytes).ToString().ToUpperInvariant();
            }
        }
    }

    /// <summary>
    /// The platform's identity.
    /// </summary>
    public class SystemInformation : ISystemInformation
    {
        public string ServiceTag { get; set; }

        public string ImageId { get; set; }

        public string BiosVersion { get; set; }

        public string HardwareId { get; set; }

        public string ModelId { get; set; }

        public string ClientVersion { get; set; }

        public string ClientTimestamp { get; set; }
    }
}
