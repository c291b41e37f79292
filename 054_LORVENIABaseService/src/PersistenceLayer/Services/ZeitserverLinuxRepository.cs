/*
 * Stores a single time server setting as the first line of zeitserver.conf in the model's system
 * config directory. SetZeitserver makes sure the text ends in a newline, overwrites the whole file
 * in ASCII and then reads it back, so callers get what is actually on disk; GetZeitserver only
 * reads. Reading a missing file yields an empty string, while writing to a missing file throws, so
 * FactoryReset, which copies the default file over the live one, is what recreates it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;

namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    public class ZeitserverLinuxRepository : IZeitserverRepository
    {
        #region Fields

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly string _ZeitserverConfPath;
        /// <summary>
        /// Static, so the lock is shared by every instance of this repository in the process.
        /// </summary>
        private static readonly object _FileLock = new object();    //nötig weil READ und WRITE auf die selbe Datei zugreifen
        private readonly IModelConfiguration _ModelConfiguration;
        private readonly string _ZeitserverFileName = "zeitserver.conf";

        #endregion

        #region C'Tor

        public ZeitserverLinuxRepository(IModelConfiguration configuration)
        {
            _ModelConfiguration = configuration ?? throw new ArgumentNullException(nameof(configuration));

            _ZeitserverConfPath = Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _ZeitserverFileName);
        }

        #endregion

        #region IZeitserverRepository Member

        /// <summary>
        /// Overwrites the live file with the default copy; any failure, such as a missing default
        /// file, is logged and reported as false rather than thrown.
        /// </summary>
        public bool FactoryReset()
        {
            try
            {
                lock (_FileLock)
                {
                    File.Copy(
                        Path.Combine(_ModelConfiguration.DefaultSystemConfigFilesPath, _ZeitserverFileName),
                        Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _ZeitserverFileName),
                        true);

                    return true;
                }
            }
            catch (Exception exception)
            {
                _logger.LORVENIAError("Error while factory reset zeitserver file", exception);
                return false;
            }
        }

        public string GetZeitserver()
        {
            return this.ReadZeitserverFile();
        }

        public string SetZeitserver(string zeitserver)
        {
            // Example: on Linux, where NewLine is "\n", "server1" is written as "server1\n", and
            // text that already ends in NewLine is written unchanged. Text with several lines is
            // written whole, but only its first line comes back.
            var endlineAppended = zeitserver;
            if (!endlineAppended.EndsWith(Environment.NewLine))
            {
                endlineAppended += Environment.NewLine;
            }
            this.WriteZeitserverFile(endlineAppended);

            // noch einmal aus der Datei lesen
            return this.ReadZeitserverFile();
        }

        #endregion

        #region Private

        private string ReadZeitserverFile()
        {
            if (File.Exists(this._ZeitserverConfPath) == false)
            {
                _logger.LORVENIAWarn("ReadZeitserverFile File not found '{0}'", this._ZeitserverConfPath);
                return string.Empty;
            }

            List<string> fileContents;
            lock (_FileLock)
            {
                // Encoding.ASCII turns non-ASCII characters into '?', so such characters do not
                // survive a write followed by a read.
                fileContents = File.ReadAllLines(this._ZeitserverConfPath, Encoding.ASCII).ToList();
            }

            if (fileContents == null || fileContents.Count <= 0) return string.Empty;

            // ReadAllLines has already dropped the line endings; only the first line is returned,
            // and any further lines are ignored.
            var returnValue = fileContents[0].Trim(Environment.NewLine.ToCharArray());
            _logger.LORVENIADebug("ReadZeitserverFile Zeitserver '{0}' aus '{1}' gelesen.", returnValue, this._ZeitserverConfPath);
            return returnValue;
        }

        private void WriteZeitserverFile(string zeitserverFileContent)
        {
            if (zeitserverFileContent == null)
            {
                throw new ArgumentNullException(nameof(zeitserverFileContent));
            }
            if (File.Exists(this._ZeitserverConfPath) == false)
            {
                _logger.LORVENIAWarn("WriteZeitserverFile File not found '{0}'", this._ZeitserverConfPath);
                // The write never creates the file; a missing file must first be restored, for
                // example by FactoryReset.
                throw new FileNotFoundException(this._ZeitserverConfPath);
            }
            lock (_FileLock)
            {
                File.WriteAllText(this._ZeitserverConfPath, zeitserverFileContent, Encoding.ASCII);
            }
            _logger.LORVENIADebug("WriteZeitserverFile Zeitserver '{0}' in '{1}' geschrieben.", zeitserverFileContent, this._ZeitserverConfPath);
        }

        #endregion


    }
}
