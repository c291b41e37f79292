/*
 * Keeps the permission profile in a fixed file under the configured data directory, together with
 * an in-memory time of its last change. Loading and saving run under one static lock shared by all
 * instances, so each file access and its timestamp update happen together. The factory default
 * copy is read from a FactoryDefault subfolder without that lock.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Berechtigung.Abstractions.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using System.Reflection;

namespace LORVENIA.Berechtigung.Repositories
{
    public class BerechtigungXmlFileRepository : IBerechtigungRepository
    {
        string _fileName = "berechtigungprofil.xml";
        string _filePath;
        string _DataDirectoryPath;
        DateTime _LastChange;
        /// <summary>
        /// The lock is static, but _LastChange is per instance, so each instance tracks only the
        /// changes it has made or loaded itself.
        /// </summary>
        static readonly object _FileLock = new object();
        static ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public BerechtigungXmlFileRepository(IModelConfiguration configuration)
        {
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));
            _DataDirectoryPath = configuration.DataDirPath;
            _filePath = Path.Combine(configuration.DataDirPath, _fileName);
            // Tick 0 equals DateTime.MinValue, so GetLastChange reports the earliest possible time
            // until the first load or save.
            _LastChange = new DateTime(0);
        }

        public byte[] LoadFile()
        {
            byte[] fileContent;
            lock (_FileLock)
            {
                fileContent = File.ReadAllBytes(_filePath);
                // After a load the time comes from the file system; after a save (see SaveFile) it
                // is the current clock, and both are local times.
                _LastChange = File.GetLastWriteTime(_filePath);
            }
            return fileContent;
        }

        public void SaveFile(byte[] fileContent)
        {
            if (fileContent == null)
                throw new ArgumentNullException(nameof(fileContent));
            lock (_FileLock)
            {
                File.WriteAllBytes(_filePath, fileContent);
                _LastChange = DateTime.Now;
            }
            _logger.LORVENIAInfo("Berechtigungsprofil wurde gespeichert.");
        }

        /// <summary>
        /// The value is read without the lock and is not persisted, so a new instance starts over
        /// at MinValue.
        /// </summary>
        public DateTime GetLastChange()
        {
            return _LastChange;
        }

        public byte[] ReadFactoryDefaultFile()
        {
            return File.ReadAllBytes(Path.Combine(_DataDirectoryPath, "FactoryDefault", "berechtigungprofil.xml"));
        }
    }
}
