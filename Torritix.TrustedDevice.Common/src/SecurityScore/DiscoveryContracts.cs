using System.Collections.Generic;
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
    /// How an installed encryption product is recognized: by the upgrade codes of its installer.
    /// </summary>
    public class ProductDetectionDefinition
    {
        public string ProductName { get; set; }

        public List<string> UpgradeCodes { get; set; } = new List<string>();
    }
}

namespace Torritix.TrustedDevice.Common.DataObjects
{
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
