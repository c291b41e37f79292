using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Torritix.Scv.Measurement.Wmi
{
    /// <summary>
    /// A Win32_NetworkAdapter as WMI reports it.
    /// </summary>
    public class WmiNetworkAdapterData
    {
        public string Name { get; set; }
        public string PnpDeviceId { get; set; }
        public string MacAddress { get; set; }
    }

    /// <summary>
    /// A Win32_DiskDrive as WMI reports it.
    /// </summary>
    public class WmiDiskDriveData
    {
        public string Manufacturer { get; set; }
        public string MediaType { get; set; }
        public string Model { get; set; }
        public string PnpDeviceId { get; set; }
        public string SerialNumber { get; set; }
    }

    public interface IWmiNetworkAdapters
    {
        IEnumerable<WmiNetworkAdapterData> GetNetworkAdapters();
    }

    public interface IWmiDiskDrives
    {
        IEnumerable<WmiDiskDriveData> GetDiskDrives();
    }

    /// <summary>
    /// A measured network adapter: the vendor and device ids and the revision of its PCI id, and its MAC
    /// address as serial.
    /// </summary>
    public class NetworkAdapterData
    {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Serial { get; set; }
        public string Revision { get; set; }
    }

    /// <summary>
    /// A measured fixed disk.
    /// </summary>
    public class DiskDriveData
    {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Serial { get; set; }
    }

    /// <summary>
    /// The adapters that belong to the platform: PCI devices with a MAC address (no virtual or USB adapters).
    /// </summary>
    public class NetworkAdapters
    {
        private static readonly Regex PciId = new Regex(@"^PCI\\VEN_(?<ven>[0-9A-F]{4})&DEV_(?<dev>[0-9A-F]{4})(?:&SUBSYS_[0-9A-F]{8})?(?:&REV_(?<rev>[0-9A-F]{2}))?", RegexOptions.IgnoreCase);
        private readonly IWmiNetworkAdapters _adapters;

        public NetworkAdapters(IWmiNetworkAdapters adapters)
        {
            _adapters = adapters ?? throw new ArgumentNullException(nameof(adapters));
        }

        public IEnumerable<NetworkAdapterData> GetNetworkAdapters()
        {
            foreach (var adapter in _adapters.GetNetworkAdapters())
            {
                var match = PciId.Match(adapter.PnpDeviceId ?? string.Empty);
                if (!match.Success || string.IsNullOrWhiteSpace(adapter.MacAddress))
                {
                    continue;
                }

                yield return new NetworkAdapterData
                {
                    Manufacturer = match.Groups["ven"].Value.ToUpperInvariant(),
                    Model = match.Groups["dev"].Value.ToUpperInvariant(),
                    Revision = match.Groups["rev"].Value.ToUpperInvariant(),
                    Serial = new string(adapter.MacAddress.Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant()
                };
            }
        }
    }

    /// <summary>
    /// The fixed disks of the platform (removable media and USB disks left out); a value WMI lacks is empty.
    /// </summary>
    public class DiskDrives
    {
        private readonly IWmiDiskDrives _drives;

        public DiskDrives(IWmiDiskDrives drives)
        {
            _drives = drives ?? throw new ArgumentNullException(nameof(drives));
        }

        public IEnumerable<DiskDriveData> GetDiskDrives()
        {
            return _drives.GetDiskDrives()
                .Where(d => (d.MediaType ?? string.Empty).StartsWith("Fixed", StringComparison.OrdinalIgnoreCase) &&
                            !(d.PnpDeviceId ?? string.Empty).StartsWith("USB", StringComparison.OrdinalIgnoreCase))
                .Select(d => new DiskDriveData
                {
                    Manufacturer = d.Manufacturer?.Trim() ?? string.Empty,
                    Model = d.Model?.Trim() ?? string.Empty,
                    Serial = d.SerialNumber?.Trim() ?? string.Empty
                });
        }
    }
}
