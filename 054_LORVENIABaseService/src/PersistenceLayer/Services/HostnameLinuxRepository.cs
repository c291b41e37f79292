/*
 * Writes the host name into a plain text file of the system configuration directory and resets
 * that file on factory reset. The reset copies the default file of the same name, or deletes the
 * file when no default exists.
 */
using System;
using System.IO;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// The host name in the file 'hostname' of the system configuration directory, which the system
    /// applies when the network restarts.
    /// </summary>
    public class HostnameLinuxRepository : IHostnameRepository
    {
        private readonly IModelConfiguration _Configuration;
        private readonly string _FilePath;

        public HostnameLinuxRepository(IModelConfiguration configuration)
        {
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _FilePath = Path.Combine(configuration.SystemConfigFilesPath, "hostname");
        }

        public string Edit(string hostName)
        {
            if (string.IsNullOrWhiteSpace(hostName)) throw new ArgumentNullException(nameof(hostName));

            Directory.CreateDirectory(_Configuration.SystemConfigFilesPath);
            // The whole file is replaced by the trimmed name plus a newline.
            File.WriteAllText(_FilePath, hostName.Trim() + "\n");
            // The method returns the value read back and trimmed. For example, " box1 " is stored
            // as "box1\n" and returned as "box1".
            return File.ReadAllText(_FilePath).Trim();
        }

        /// <summary>
        /// JsonFileStore is used here only for its copy-or-delete reset under its lock. The file
        /// itself holds plain text, not JSON.
        /// </summary>
        public bool FactoryReset() => JsonFileStore.FactoryReset(_FilePath, _Configuration.DefaultSystemConfigFilesPath);
    }
}
