using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Torritix.TrustedDevice.Common.Discovery;

namespace Torritix.TrustedDevice.Common.Discovery
{
    /// <summary>
    /// A volume BitLocker can encrypt, with its protection status (1: protected).
    /// </summary>
    public class EncryptableVolume
    {
        public EncryptableVolume()
        {
        }

        public EncryptableVolume(EncryptableVolume volume)
        {
            DeviceId = volume.DeviceId;
            DriveLetter = volume.DriveLetter;
            ProtectionStatus = volume.ProtectionStatus;
        }

        public string DeviceId { get; set; }

        public string DriveLetter { get; set; }

        public uint ProtectionStatus { get; set; }
    }

    /// <summary>
    /// The BitLocker volumes of the device.
    /// </summary>
    public interface IWmiEncryptableVolumeFactory
    {
        List<EncryptableVolume> Discover();
    }

    /// <summary>
    /// Reads the BitLocker volumes from WMI (Win32_EncryptableVolume); none when WMI has none to give.
    /// </summary>
    public class WmiEncryptableVolumeFactory : IWmiEncryptableVolumeFactory
    {
        private readonly ILogHelper _logHelper;

        public WmiEncryptableVolumeFactory(ILogHelper logHelper)
        {
            _logHelper = logHelper;
        }

        public List<EncryptableVolume> Discover()
        {
            var volumes = new List<EncryptableVolume>();
            using (var wmi = new WmiHelperWrapper())
            {
                if (wmi.ConnectAndQueryObjects(@"root\CIMV2\Security\MicrosoftVolumeEncryption", "Win32_EncryptableVolume", false) == 0)
                {
                    _logHelper?.LogTrace("No encryptable volumes found");
                    return volumes;
                }

                foreach (var volume in wmi.Collection)
                {
                    volumes.Add(new EncryptableVolume
                    {
                        DeviceId = wmi.GetProp(volume, "DeviceID"),
                        DriveLetter = wmi.GetProp(volume, "DriveLetter"),
                        ProtectionStatus = uint.TryParse(wmi.GetProp(volume, "ProtectionStatus"), out var status) ? status : 0
                    });
                }
            }

            return volumes;
        }
    }

    /// <summary>
    /// Whether an installer (by its upgrade code) is registered on the device.
    /// </summary>
    public interface IRegistryUpgradeCodeManager
    {
        bool IsInstalled(string upgradeCode);
    }

    /// <summary>
    /// Looks the upgrade code up under the installer's UpgradeCodes key, where it is kept packed (the groups
    /// of the GUID reversed).
    /// </summary>
    public class RegistryUpgradeCodeManager : IRegistryUpgradeCodeManager
    {
        public const string UpgradeCodesKey = @"SOFTWARE\Classes\Installer\UpgradeCodes";
        private readonly ILogHelper _logHelper;
        private readonly Interfaces.IRegistryKeyFactory _registryKeyFactory;

        public RegistryUpgradeCodeManager(ILogHelper logHelper, Interfaces.IRegistryKeyFactory registryKeyFactory)
        {
            _logHelper = logHelper;
            _registryKeyFactory = registryKeyFactory ?? throw new ArgumentNullException(nameof(registryKeyFactory));
        }

        public bool IsInstalled(string upgradeCode)
        {
            if (!Guid.TryParse(upgradeCode, out var guid))
            {
                _logHelper?.LogWarning($"Invalid upgrade code {upgradeCode}");
                return false;
            }

            try
            {
                using (_registryKeyFactory.OpenKey($@"{UpgradeCodesKey}\{Pack(guid)}"))
                {
                    return true;
                }
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
        }

        /// <summary>
        /// The packed form of an installer GUID: the first three groups reversed, the other bytes with their nibbles swapped.
        /// </summary>
        public static string Pack(Guid guid)
        {
            var n = guid.ToString("N").ToUpperInvariant();
            var packed = new StringBuilder();
            packed.Append(Reverse(n.Substring(0, 8))).Append(Reverse(n.Substring(8, 4))).Append(Reverse(n.Substring(12, 4)));
            for (int i = 16; i < 32; i += 2)
            {
                packed.Append(n[i + 1]).Append(n[i]);
            }

            return packed.ToString();
        }

        private static string Reverse(string text) => new string(text.Reverse().ToArray());
    }

    /// <summary>
    /// The file encryption products that run a file-system filter driver. Filter drivers are listed by the Windows
    /// filter manager; elsewhere there are none.
    /// </summary>
    public class FileEncryptionStatusHelper
    {
        private readonly ILogHelper _logHelper;

        public FileEncryptionStatusHelper(ILogHelper logHelper)
        {
            _logHelper = logHelper;
        }

        public void CollectFileEncryptionFiltersList(List<DataObjects.FileEncryptionProduct> products)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                _logHelper?.LogTrace("No filter manager: no file encryption drivers");
                return;
            }

            // FILTER_AGGREGATE_STANDARD_INFORMATION (class 2), minifilter part: instances at 16, name length and
            // offset at 20 and 22, altitude length and offset at 24 and 26 (offsets from the entry's start).
            const int StandardInformation = 2;
            var buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(4096);
            try
            {
                var status = NativeMethods.FilterFindFirst(StandardInformation, buffer, 4096, out _, out var find);
                while (status == 0)
                {
                    string Text(int lengthOffset, int bufferOffset) => System.Runtime.InteropServices.Marshal.PtrToStringUni(
                        IntPtr.Add(buffer, System.Runtime.InteropServices.Marshal.ReadInt16(buffer, bufferOffset)),
                        System.Runtime.InteropServices.Marshal.ReadInt16(buffer, lengthOffset) / 2);
                    products.Add(new DataObjects.FileEncryptionProduct
                    {
                        NumberOfInstances = System.Runtime.InteropServices.Marshal.ReadInt32(buffer, 16),
                        DriverName = Text(20, 22),
                        Altitude = int.TryParse(Text(24, 26), out var altitude) ? altitude : 0
                    });
                    status = NativeMethods.FilterFindNext(find, StandardInformation, buffer, 4096, out _);
                }

                if (find != IntPtr.Zero)
                {
                    NativeMethods.FilterFindClose(find);
                }
            }
            catch (Exception e)
            {
                _logHelper?.LogException("Listing the filter drivers failed", e);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
            }
        }

        private static class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("fltlib.dll")]
            public static extern int FilterFindFirst(int informationClass, IntPtr buffer, uint bufferSize, out uint bytesReturned, out IntPtr filterFind);

            [System.Runtime.InteropServices.DllImport("fltlib.dll")]
            public static extern int FilterFindNext(IntPtr filterFind, int informationClass, IntPtr buffer, uint bufferSize, out uint bytesReturned);

            [System.Runtime.InteropServices.DllImport("fltlib.dll")]
            public static extern int FilterFindClose(IntPtr filterFind);
        }
    }
}

namespace Torritix.TrustedDevice.Common.DataObjects
{
    using Torritix.TrustedDevice.Common.Discovery;

    /// <summary>
    /// How an installed encryption product is recognized: by the upgrade codes of its installer.
    /// </summary>
    public class ProductDetectionDefinition
    {
        public string ProductName { get; set; }

        public List<string> UpgradeCodes { get; set; } = new List<string>();

        /// <summary>
        /// Whether one of the product's installers is registered on the device.
        /// </summary>
        public bool IsPresent(ILogHelper logHelper, IRegistryUpgradeCodeManager upgradeCodeManager, Interfaces.IRegistryKeyFactory registryKeyFactory)
        {
            var present = UpgradeCodes?.Any(code => upgradeCodeManager.IsInstalled(code)) ?? false;
            logHelper?.LogTrace($"Encryption product {ProductName}: {(present ? "installed" : "not installed")}");
            return present;
        }
    }

    /// <summary>
    /// A file-system filter driver of a file encryption product.
    /// </summary>
    public class FileEncryptionProduct
    {
        public string DriverName { get; set; }

        public int NumberOfInstances { get; set; }

        public int Altitude { get; set; }
    }
}

namespace Torritix.TrustedDevice.Common.Interfaces
{
    using Torritix.TrustedDevice.Common.DataObjects;

    /// <summary>
    /// Disk encryption found on the device: BitLocker volumes, installed encryption products and running
    /// file encryption drivers.
    /// </summary>
    public interface IEncryptionStatusData
    {
        bool CollectionSuccessful { get; }

        List<EncryptableVolume> BitlockerStatus { get; }

        List<ProductDetectionDefinition> DetectedProducts { get; }

        List<FileEncryptionProduct> FileEncryptionDrivers { get; }
    }
}
