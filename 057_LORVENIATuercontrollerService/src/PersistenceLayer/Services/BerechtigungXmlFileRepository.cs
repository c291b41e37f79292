/*
 * Stores the permission profile as the single file berechtigungprofil.xml in the configured data
 * directory and remembers when it was last loaded or written. Loads and saves share one static
 * lock, so reads and writes of the file are serialized across all instances. The factory default
 * copy in a FactoryDefault subfolder is read without that lock.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Tuercontroller.Service.PersistenceLayer.Interface;
using System;
using System.IO;
using System.Reflection;
using log4net;
using LORVENIA.Base.Service.Globals;

namespace LORVENIA.Tuercontroller.Service.PersistenceLayer.Services
{
    public class BerechtigungXmlFileRepository : IBerechtigungRepository
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private string _filePath;
        private string _DataDirectoryPath;
        private DateTime _LastChange;
        /// <summary>
        /// Static, so the lock covers every instance that points at the same file.
        /// </summary>
        private static object _FileLock = new object();

        private string _fileName = "berechtigungprofil.xml";

        public BerechtigungXmlFileRepository(IModelConfiguration configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }
            _DataDirectoryPath = configuration.DataDirPath;
            _filePath = Path.Combine(configuration.DataDirPath, _fileName);
            // Tick 0 (year 1) marks a file that has been neither loaded nor saved yet, and
            // GetLastChange returns this value until one of those happens.
            _LastChange = new DateTime(0);
        }

        public byte[] LoadFile()
        {
            byte[] fileData = null;

            lock (_FileLock)
            {
                // A missing or unreadable file throws from File.ReadAllBytes before _LastChange is
                // updated, so it keeps its old value.
                fileData = File.ReadAllBytes(_filePath);
                _LastChange = File.GetLastWriteTime(_filePath);
            }
            return fileData;
        }

        public void SaveFile(byte[] fileContent)
        {
            if (fileContent == null)
            {
                throw new ArgumentNullException(nameof(fileContent));
            }

            lock (_FileLock)
            {
                File.WriteAllBytes(_filePath, fileContent);
                // Uses the local save time instead of reading the file timestamp back. Both values
                // are local time, since GetLastWriteTime also returns local time.
                _LastChange = DateTime.Now;
            }

            _logger.LORVENIAInfo(@"Berechtigungsprofil wurde gespeichert.");
        }

        public DateTime GetLastChange()
        {
            return _LastChange;
        }

        public byte[] ReadFactoryDefaultFile()
        {
            // Does not touch _LastChange, so reading the factory default does not count as a
            // change.
            return File.ReadAllBytes(Path.Combine(_DataDirectoryPath, @"FactoryDefault", @"berechtigungprofil.xml"));
        }
    }
}
