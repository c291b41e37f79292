// Stand-in for the WMI classes the SCV measurement reads on Windows: the raw SMBIOS table
// (MSSMBios_RawSMBiosTables), the network adapters (Win32_NetworkAdapter) and the disks (Win32_DiskDrive), read
// from Linux's sysfs. The SMBIOS table comes from /sys/firmware/dmi/tables/DMI, else from the file that
// SCV_SMBIOS_FIXTURE names, else from smbios-fixture.bin beside this assembly (a small table of a made-up
// platform: BIOS, system, baseboard, processor and one memory module).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torritix.Scv.Measurement.Interfaces;
using Torritix.Scv.Measurement.Wmi;

namespace WmiPlatformData
{
    public class LinuxPlatformData : ISMBiosReader, IWmiNetworkAdapters, IWmiDiskDrives
    {
        private readonly string _sysRoot;

        public LinuxPlatformData(string sysRoot = "/sys")
        {
            _sysRoot = sysRoot;
        }

        public static string FixturePath => Environment.GetEnvironmentVariable("SCV_SMBIOS_FIXTURE") is string path && path.Length > 0
            ? path
            : Path.Combine(Path.GetDirectoryName(typeof(LinuxPlatformData).Assembly.Location) ?? ".", "smbios-fixture.bin");

        public byte[] GetBytes()
        {
            var dmi = Path.Combine(_sysRoot, "firmware", "dmi", "tables", "DMI");
            return File.Exists(dmi) ? File.ReadAllBytes(dmi) : File.ReadAllBytes(FixturePath);
        }

        /// <summary>
        /// Each interface of /sys/class/net; one on the PCI bus gets a PNP id of the Windows form
        /// (PCI\VEN_vvvv&amp;DEV_dddd&amp;REV_rr\name).
        /// </summary>
        public IEnumerable<WmiNetworkAdapterData> GetNetworkAdapters()
        {
            foreach (var dir in ListDirectories(Path.Combine(_sysRoot, "class", "net")))
            {
                var name = Path.GetFileName(dir);
                var device = Path.Combine(dir, "device");
                var pnp = Read(Path.Combine(device, "uevent"))?.Contains("PCI_ID=") == true
                    ? $@"PCI\VEN_{HexId(device, "vendor", 4)}&DEV_{HexId(device, "device", 4)}&REV_{HexId(device, "revision", 2)}\{name}"
                    : $@"ROOT\NET\{name}";
                yield return new WmiNetworkAdapterData { Name = name, PnpDeviceId = pnp, MacAddress = Read(Path.Combine(dir, "address")) };
            }
        }

        /// <summary>
        /// Each block device with a device folder (no loop, RAM or mapper devices); removable ones are reported
        /// as such.
        /// </summary>
        public IEnumerable<WmiDiskDriveData> GetDiskDrives()
        {
            foreach (var dir in ListDirectories(Path.Combine(_sysRoot, "block")))
            {
                var device = Path.Combine(dir, "device");
                if (!Directory.Exists(device))
                {
                    continue;
                }

                yield return new WmiDiskDriveData
                {
                    Manufacturer = Read(Path.Combine(device, "vendor")),
                    Model = Read(Path.Combine(device, "model")),
                    SerialNumber = Read(Path.Combine(device, "serial")) ?? Read(Path.Combine(device, "wwid")),
                    MediaType = Read(Path.Combine(dir, "removable")) == "1" ? "Removable Media" : "Fixed hard disk media",
                    PnpDeviceId = @"SCSI\DISK\" + Path.GetFileName(dir)
                };
            }
        }

        private static IEnumerable<string> ListDirectories(string path)
        {
            return Directory.Exists(path) ? Directory.GetDirectories(path).OrderBy(d => d, StringComparer.Ordinal) : Enumerable.Empty<string>();
        }

        private static string HexId(string device, string file, int digits)
        {
            var value = Read(Path.Combine(device, file)) ?? string.Empty;
            value = value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? value.Substring(2) : value;
            return value.PadLeft(digits, '0').ToUpperInvariant();
        }

        private static string Read(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
