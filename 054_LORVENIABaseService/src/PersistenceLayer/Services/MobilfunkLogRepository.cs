/*
 * Holds the path of one log file under the application's Logs directory and can delete that file.
 * A factory reset is the same deletion and always returns true.
 */
using System;
using System.IO;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    /// <summary>
    /// The log file the cellular communication tool writes into the log directory.
    /// </summary>
    public class MobilfunkLogRepository : IMobilfunkLogRepository
    {
        private readonly string _FilePath;

        public MobilfunkLogRepository(IModelConfiguration configuration)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            // The path is fixed once in the constructor, so later changes to AppDirPath are not
            // seen.
            _FilePath = Path.Combine(configuration.AppDirPath, "Logs", "mobilfunk.log");
        }

        public void DeleteLog()
        {
            if (File.Exists(_FilePath))
            {
                File.Delete(_FilePath);
            }
        }

        public bool FactoryReset()
        {
            DeleteLog();
            return true;
        }

        /// <summary>
        /// Returns the path whether or not the file exists.
        /// </summary>
        public string GetLogfilePath() => _FilePath;
    }
}
