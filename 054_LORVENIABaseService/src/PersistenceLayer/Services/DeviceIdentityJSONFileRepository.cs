using System.IO;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// The identity the device was delivered with (serial number, device type, reader type), read
    /// from hw_data/device_identity.json under the home directory.
    /// </summary>
    public class DeviceIdentityJSONFileRepository : IDeviceIdentityRepository
    {
        private readonly string _FilePath;

        public DeviceIdentityJSONFileRepository(IModelConfiguration configuration)
        {
            _FilePath = Path.Combine(configuration.HomeDirPath, "hw_data", "device_identity.json");
        }

        public bool ExistsIdentity() => File.Exists(_FilePath);

        public DeviceIdentityEntry GetIdentity() => JsonFileStore.Read<DeviceIdentityEntry>(_FilePath);
    }
}
