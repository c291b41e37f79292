using System.IO;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// The versions of the installed system image, read from hw_data/system_version.json under the
    /// home directory; without the file every field is null.
    /// </summary>
    public class SystemversionJSONFileRepository : ISystemversionRepository
    {
        private readonly string _FilePath;

        public SystemversionJSONFileRepository(IModelConfiguration configuration)
        {
            _FilePath = Path.Combine(configuration.HomeDirPath, "hw_data", "system_version.json");
        }

        public SystemversionEntry GetSystemversion() => JsonFileStore.Read(_FilePath, new SystemversionEntry());
    }
}
