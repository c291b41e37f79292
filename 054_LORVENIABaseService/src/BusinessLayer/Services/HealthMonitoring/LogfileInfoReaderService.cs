/*
 * Manages the log files of configured log4net loggers. It counts entries per level for a day or a
 * date range, returns a log file's tail and deletes files. It also reads and changes logger
 * levels, both in log4net.config and on the live loggers. Setup must run first: it fills a static
 * list of LogFilesElement entries that every instance shares and that all lookups by LogFileKey
 * search. The counting and content reads swallow exceptions and return partial or null results,
 * while the level methods let errors reach the caller.
 */
using LORVENIA.Interfaces.BusinessLayer.HealthMonitoring;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Base.Service.BusinessLayer.Helpers;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using log4net;
using log4net.Config;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO.Compression;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Interfaces.Base.Accessors;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services.HealthMonitoring
{
    public class LogfileInfoReaderService : ILogfileInfoReaderService
    {
        #region Private Properties

        private readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Static and replaced as a whole by Setup, so the last Setup call applies to all
        /// instances. Until Setup runs it is null: GetLogFilesContainers and GetAllLogFileElement
        /// return null, and the lookups by key cannot run.
        /// </summary>
        private static List<LogFilesElement> _LogFileElements = null;

        #endregion

        #region Logging

        /// <summary>
        /// Level that SetAllLogLevelToFactoryDefault applies to every configured logger.
        /// </summary>
        private readonly EnumLogLevel _EnumLogLevelDefault = EnumLogLevel.OFF;

        #endregion

        #region DI Constructor

        public LogfileInfoReaderService(IWebAppDirectoryAccessor webAppDirectoryAccessor)
        {
            _WebAppDirectoryAccessor = webAppDirectoryAccessor ?? throw new ArgumentNullException(nameof(webAppDirectoryAccessor));
        }

        #endregion

        #region Private members

        private readonly IWebAppDirectoryAccessor _WebAppDirectoryAccessor;

        private const string _DATE_FORMAT = "yyyy-MM-dd";
        private const string _LOG_FILE_EXTENSION = ".log";
        /// <summary>
        /// A line consisting of exactly this text means the next line is a log entry header; see
        /// ReadFromFile.
        /// </summary>
        private const string _NEW_ENTRY_INDICATOR = "___";

        private const string _LOG_LEVEL_FATAL = "FATAL";
        private const string _LOG_LEVEL_ERROR = "ERROR";
        private const string _LOG_LEVEL_DEBUG = "DEBUG";
        private const string _LOG_LEVEL_INFO = "INFO";
        private const string _LOG_LEVEL_WARN = "WARN";

        private static readonly string _archiveFilename = "LogsLORVENIA_{0}_{1}_{2}_.zip";

        /// <summary>
        /// Age limit for CleanUpLogFiles: files whose last write is more than 30 days before now,
        /// in UTC, are deleted.
        /// </summary>
        private const int _logFileKeepDays = 30;

        #endregion

        #region Private methods

        /// <summary>
        /// Deletes every file directly in the element's directory, with no date or name filter. An
        /// unknown key or a NoDelete element leaves everything in place, a missing directory gives
        /// nothing to delete, and File.Delete exceptions propagate.
        /// </summary>
        public void ClearLogfileContainer(string logFileKey)
        {
            LogFilesElement lLogFileElement = GetLogFileElement(logFileKey);
            if (lLogFileElement != null)
            {
                if (lLogFileElement.NoDelete)
                {
                    return;
                }

                IEnumerable<string> lLogfilePathsToDelete = GetLogFilesFromSingleContainer(lLogFileElement.RollingFileAppenderLogDirectory);
                foreach (string lLogFile in lLogfilePathsToDelete)
                {
                    File.Delete(lLogFile);
                }
            }
        }

        /// <summary>
        /// Goes through GetConfiguredLogfiles, so it also reads each logger's level, and it stops
        /// at the first deletion that throws.
        /// </summary>
        public void ClearAllLogfileContainers()
        {
            ConfiguredLogfileModel[] lLogfiles = GetConfiguredLogfiles();
            foreach (ConfiguredLogfileModel lLogfile in lLogfiles)
            {
                ClearLogfileContainer(lLogfile.LogFileKey);
            }
        }

        /// <summary>
        /// Same rules as ClearLogfileContainer but limited to files older than days; the debug line
        /// is written even when nothing matched.
        /// </summary>
        private void ClearLogfileContainerOlderThanDays(string logFileKey, int days)
        {
            LogFilesElement lLogFileElement = GetLogFileElement(logFileKey);
            if (lLogFileElement != null)
            {
                if (lLogFileElement.NoDelete)
                {
                    return;
                }

                IEnumerable<FileInfo> lLogfilePathsToDelete = GetLogFilesFromSingleContainerOlderThanDays(lLogFileElement.RollingFileAppenderLogDirectory, days);
                foreach (FileInfo lLogFile in lLogfilePathsToDelete)
                {
                    lLogFile.Delete();
                }
                _logger.LORVENIADebug("Logdateien '{0}' gelöscht", lLogFileElement.DisplayName);
            }
        }

        /// <summary>
        /// Any exception is logged as fatal and ends the run, so containers after the failing one
        /// keep their old files until the next call.
        /// </summary>
        public void CleanUpLogFiles()
        {
            if (_logger.IsDebugEnabled)
            {
                _logger.DebugFormat("CleanUpLogFiles ... ");
            }

            try
            {
                ConfiguredLogfileModel[] lLogfiles = GetConfiguredLogfiles();
                foreach (ConfiguredLogfileModel lLogfile in lLogfiles)
                {
                    ClearLogfileContainerOlderThanDays(lLogfile.LogFileKey, _logFileKeepDays);
                }

                if (_logger.IsDebugEnabled)
                {
                    _logger.DebugFormat("Logdateien gelöscht");
                }
            }
            catch (Exception ex)
            {
                _logger.Fatal("CleanUpLogFiles failed.", ex);
            }
        }

        /// <summary>
        /// Counts the entries of one day across every configured directory, reading each file whose
        /// name ends in that day's suffix. An exception while reading stops at that file but keeps
        /// the counts already added, so the result may be partial.
        /// </summary>
        public LogfileInfoModel Read(DateTime date)
        {
            IEnumerable<string> containers = GetLogFilesContainers();

            IEnumerable<string> files = GetLogFilesFromContainers(containers, date);

            var result = new LogfileInfoModel();

            try
            {
                foreach (string file in files)
                {
                    this.ReadFromFile(file, result);
                }
            }
            catch (Exception)
            {
                //don't mind
            }

            return result;
        }

        /// <summary>
        /// Both bounds are inclusive and the keys keep the time part of from, so from later than to
        /// gives an empty dictionary. With from at 08:00 and to two days later at 06:00, only two
        /// days are read, because the third step lands at 08:00, past to.
        /// </summary>
        public HealthMonitorModel Read(DateTime from, DateTime to)
        {
            var result = new HealthMonitorModel
            {
                LoggerInfo = new Dictionary<DateTime, LogfileInfoModel>()
            };

            try
            {
                while (from <= to)
                {
                    // Keys cannot repeat while from strictly increases; any failure is swallowed
                    // and the days read so far are returned.
                    result.LoggerInfo.Add(from, this.Read(from));

                    from = from.AddDays(1);
                }
            }
            catch (Exception)
            {
                //don't mind
            }

            return result;
        }

        /// <summary>
        /// Picks the first file in the element's directory whose name ends with the date suffix.
        /// When LogFileName is configured, that name is matched instead and the date is ignored.
        /// Returns null for an unknown key, when no file matches, and for any read error, because
        /// GetFileContent's exceptions are caught here.
        /// </summary>
        public string ReadLogfileContent(string logFileKey, DateTime date)
        {
            string result = null;
            string lLogFilenameSuffix = date.ToString(_DATE_FORMAT) + _LOG_FILE_EXTENSION;
            LogFilesElement lLogFileElement = GetLogFileElement(logFileKey);
            if (lLogFileElement != null)
            {
                if (!string.IsNullOrWhiteSpace(lLogFileElement.LogFileName))
                {
                    lLogFilenameSuffix = lLogFileElement.LogFileName;
                }
                string lLogFile = GetLogFilesFromSingleContainer(lLogFileElement.RollingFileAppenderLogDirectory).Where(s => s.EndsWith(lLogFilenameSuffix)).FirstOrDefault();
                try
                {
                    result = GetFileContent(lLogFile);
                }
                catch (Exception)
                {
                    //don't mind
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one model per configured element, in configuration order. The level comes from
        /// the live log4net logger, with ERROR as the fallback only when no logger object is
        /// returned.
        /// </summary>
        public ConfiguredLogfileModel[] GetConfiguredLogfiles()
        {
            List<ConfiguredLogfileModel> lConfiguredLogfileModels = new List<ConfiguredLogfileModel>();
            foreach (LogFilesElement lLogFilesElement in _LogFileElements)
            {
                EnumLogLevel lCurrentLogLevel = EnumLogLevel.ERROR;
                ILog lLogger = LogManager.GetLogger(Assembly.GetEntryAssembly(), lLogFilesElement.LoggerName);
                if (lLogger != null)
                {
                    // Casts to the log4net hierarchy Logger to read that logger's own Level, then
                    // converts it with Log4netLevel2ProfilLogLevel.
                    lCurrentLogLevel = ((log4net.Repository.Hierarchy.Logger)lLogger.Logger).Level.Log4netLevel2ProfilLogLevel();
                }
                lConfiguredLogfileModels.Add(new ConfiguredLogfileModel
                {
                    DisplayName = lLogFilesElement.DisplayName,
                    LogFileKey = lLogFilesElement.LogFileKey,
                    LoggerName = lLogFilesElement.LoggerName,
                    LogLevel = lCurrentLogLevel,
                    UserRoles = lLogFilesElement.UserRoles,
                    LogfileName = lLogFilesElement.LogFileName
                });
            }
            return lConfiguredLogfileModels.ToArray();
        }

        /// <summary>
        /// Each child section becomes one element, and missing keys leave null properties. NoDelete
        /// is true only for a non-blank value that bool.Parse reads as true. Other non-blank text
        /// makes bool.Parse throw a FormatException, which aborts Setup before the static list is
        /// replaced.
        /// </summary>
        public void Setup(IConfigurationSection configSection)
        {
            List<LogFilesElement> logFilesElements = new List<LogFilesElement>();
            foreach (var section in configSection.GetChildren())
            {
                logFilesElements.Add(new LogFilesElement
                {
                    DisplayName = section["DisplayName"],
                    LogFileKey = section["LogFileKey"],
                    LoggerName = section["LoggerName"],
                    RollingFileAppenderLogDirectory = section["RollingFileAppenderLogDirectory"],
                    LogFileName = section["LogFileName"],
                    NoDelete = !string.IsNullOrWhiteSpace(section["NoDelete"]) && bool.Parse(section["NoDelete"]),
                    UserRoles = SetupUserRoles(childConfig: section)
                });
            }

            // The finished list is assigned only at the end, so a failing Setup leaves the
            // previous configuration in place.
            _LogFileElements = logFilesElements;

        }

        /// <summary>
        /// Selects the level elements under the logger whose name attribute equals the configured
        /// LoggerName, filled into {0} with string.Format.
        /// </summary>
        private const string XMLLogLevelPath = "/log4net/logger[@name='{0}']/level";
        private const string WebConfigName = "log4net.config";

        /// <summary>
        /// Writes the new level into log4net.config in the web app root, then sets it on the live
        /// logger, so the change lasts across a restart and also applies at once. If loading or
        /// saving the file throws, the in-memory level stays unchanged. An unknown key throws
        /// BusinessLayerException.
        /// </summary>
        public void SetLogLevel(EnumLogLevel logLevel, string logFileKey)
        {
            if (string.IsNullOrEmpty(logFileKey))
            {
                throw new ArgumentNullException(nameof(logFileKey));
            }

            ConfiguredLogfileModel foundConfiguredLogfileModel = GetConfiguredLogfiles().FirstOrDefault(m => m.LogFileKey == logFileKey)
                           ?? throw new BusinessLayerException($"{nameof(logFileKey)} not found");

            var lLevel = logLevel.ProfilLogLevel2log4netLevel();

            string lPathProductConfigFile = Path.Combine(_WebAppDirectoryAccessor.GetWebAppRootDirectory().FullName, WebConfigName);

            //update log4net.config
            XmlDocument doc = new XmlDocument();
            doc.Load(lPathProductConfigFile);
            var levels = doc.SelectNodes(string.Format(XMLLogLevelPath, foundConfiguredLogfileModel.LoggerName));
            // Every matching level node gets the new value, and nodes without a value attribute
            // are skipped. No node is created when none matches, yet the in-memory level still
            // changes.
            foreach (XmlNode level in levels)
            {
                XmlAttribute valueAttr = level.Attributes["value"];
                if (valueAttr != null)
                {
                    valueAttr.Value = lLevel.ToString();
                }
            }
            doc.Save(lPathProductConfigFile);

            //update in memory
            var currentLogger = (log4net.Repository.Hierarchy.Logger)LogManager.GetLogger(Assembly.GetEntryAssembly(), foundConfiguredLogfileModel.LoggerName).Logger;

            currentLogger.Level = lLevel;
        }

        /// <summary>
        /// The suffix has the form yyyy-MM-dd.log, so a file matches when its name ends with the
        /// day plus that extension, whatever prefix it has.
        /// </summary>
        private IEnumerable<string> GetLogFilesFromContainers(IEnumerable<string> containers, DateTime date)
        {
            string lLogFilenameSuffix = date.ToString(_DATE_FORMAT) + _LOG_FILE_EXTENSION;
            var result = new List<string>();
            foreach (string container in containers)
            {
                IEnumerable<string> lLogFiles = GetLogFilesFromSingleContainer(container).Where(s => s.EndsWith(lLogFilenameSuffix));
                result.AddRange(lLogFiles);
            }
            return result;
        }

        /// <summary>
        /// Relative container paths are resolved against the web app root, and a missing directory
        /// yields an empty list. Otherwise files are enumerated lazily, top level only, and
        /// fileSearchPattern is applied only when it is not blank.
        /// </summary>
        private IEnumerable<string> GetLogFilesFromSingleContainer(string container, string fileSearchPattern = null)
        {
            if (string.IsNullOrEmpty(container))
            {
                throw new ArgumentNullException(nameof(container));
            }

            DirectoryInfo baseDir = _WebAppDirectoryAccessor.GetWebAppRootDirectory();

            string actualContainer;
            if (Path.IsPathRooted(container))
            {
                actualContainer = container;
            }
            else
            {
                actualContainer = Path.Combine(baseDir.FullName, container);
            }

            if (!Directory.Exists(actualContainer))
            {
                return new List<string>();
            }

            if (string.IsNullOrWhiteSpace(fileSearchPattern))
            {
                return Directory.EnumerateFiles(actualContainer);
            }
            else
            {
                return Directory.EnumerateFiles(actualContainer, fileSearchPattern);
            }
        }

        /// <summary>
        /// Relative paths here are resolved against AppDomain.CurrentDomain.BaseDirectory, not the
        /// web app root used by the other lookups. A file qualifies when now minus its UTC last
        /// write time exceeds days: with 30, a file written 30 days and one minute ago qualifies.
        /// </summary>
        private IEnumerable<FileInfo> GetLogFilesFromSingleContainerOlderThanDays(string container, int days)
        {
            if (string.IsNullOrEmpty(container))
            {
                throw new ArgumentNullException(nameof(container));
            }

            DirectoryInfo baseDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

            string actualContainer;
            if (Path.IsPathRooted(container))
            {
                actualContainer = container;
            }
            else
            {
                actualContainer = Path.Combine(baseDir.FullName, container);
            }

            if (!Directory.Exists(actualContainer))
            {
                return new List<FileInfo>();
            }
            DirectoryInfo directory = new DirectoryInfo(actualContainer);

            return directory.GetFiles()
               .Where(p => DateTime.UtcNow - p.LastWriteTimeUtc > TimeSpan.FromDays(days));
        }

        private void ReadFromFile(string file, LogfileInfoModel target)
        {
            string line;
            bool isInLogmessage = false;

            // FileShare.ReadWrite lets the file be read while log4net still has it open for
            // writing.
            using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (TextReader reader = new StreamReader(stream, Encoding.Default))
                {
                    // Two-state scan: a line that is exactly the indicator sets the flag, and the
                    // next line is read as the entry header. For a header such as '12:00:01,250
                    // [7] WARN Module text', splitting on spaces gives five parts and parts[2] is
                    // WARN. Headers with fewer than four parts are not counted.
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (isInLogmessage)
                        {
                            isInLogmessage = false;

                            string[] parts = line.Split(' ');
                            if (parts.Length >= 4)
                            {
                                this.MapLogLevel(parts[2], target);
                            }
                        }
                        else if (line == _NEW_ENTRY_INDICATOR)
                        {
                            isInLogmessage = true;
                        }
                    }
                }
            }
        }

        private void MapLogLevel(string level, LogfileInfoModel target)
        {
            // Brackets and spaces are trimmed from both ends, so '[ERROR]' counts as ERROR; the
            // comparison is case-sensitive and unknown levels are ignored.
            level = level.Trim('[', ']', ' ');
            if (level == _LOG_LEVEL_FATAL)
            {
                target.Fatals++;
            }
            else if (level == _LOG_LEVEL_ERROR)
            {
                target.Errors++;
            }
            else if (level == _LOG_LEVEL_DEBUG)
            {
                target.Debugs++;
            }
            else if (level == _LOG_LEVEL_INFO)
            {
                target.Infos++;
            }
            else if (level == _LOG_LEVEL_WARN)
            {
                target.Warnings++;
            }
        }

        /// <summary>
        /// Returns the whole file when it is at most 10 MB (10,485,760 bytes), otherwise only the
        /// last 10 MB: a 15 MB file is read from byte 5,242,880. If the file does not exist,
        /// startPos stays 0 and opening the stream throws.
        /// </summary>
        private string GetFileContent(string filepath)
        {
            if (string.IsNullOrEmpty(filepath))
            {
                throw new ArgumentNullException(nameof(filepath));
            }

            string result = "";
            long startPos = 0;

            FileInfo lInfo = new FileInfo(filepath);
            if (lInfo.Exists)
            {
                long size = 10 * 1024 * 1024; //10 MB
                if (lInfo.Length > size)
                {
                    startPos = lInfo.Length - size;
                }
            }

            using (var fs = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (startPos != 0)
                {
                    //nur die letzten 10 MB zurückliefern falls das Logfile größer ist
                    fs.Seek(startPos, SeekOrigin.Begin);
                }
                using (var sr = new StreamReader(fs, Encoding.Default))
                {
                    result = sr.ReadToEnd();
                }
            }

            return result;
        }

        #endregion

        #region Public Methods

        public IEnumerable<string> GetLogFilesContainers()
        {
            if (_LogFileElements == null)
            {
                return null;
            }

            // The projection is evaluated lazily over the list that is current at call time.
            return _LogFileElements.Select(s => s.RollingFileAppenderLogDirectory);
        }
        public IEnumerable<LogFilesElement> GetAllLogFileElement()
        {
            if (_LogFileElements == null)
            {
                return null;
            }

            return _LogFileElements;
        }

        /// <summary>
        /// Keys are compared with ordinal, case-sensitive equality. With duplicate keys the first
        /// configured element wins, and a missing key returns null.
        /// </summary>
        private LogFilesElement GetLogFileElement(string logFileKey)
        {
            if (string.IsNullOrEmpty(logFileKey))
            {
                throw new ArgumentNullException(nameof(logFileKey));
            }

            return _LogFileElements.Where(lItem => lItem.LogFileKey == logFileKey).FirstOrDefault();
        }

        /// <summary>
        /// Sets every configured logger to OFF. The first failure is logged and ends the loop, so
        /// loggers already changed stay changed while false is returned.
        /// </summary>
        public bool SetAllLogLevelToFactoryDefault()
        {
            bool lResult = true;

            try
            {
                ConfiguredLogfileModel[] lLogfiles = GetConfiguredLogfiles();
                foreach (ConfiguredLogfileModel lLogfile in lLogfiles)
                {
                    SetLogLevel(_EnumLogLevelDefault, lLogfile.LogFileKey);

                }
            }
            catch (Exception lEx)
            {
                _logger.LORVENIAError("Error while SetAllLogLevelToFactoryDefault", lEx);
                lResult = false;
            }

            return lResult;

        }

        /// <summary>
        /// Reads the UserRoles child values, trims them, and keeps those that Enum.TryParse accepts
        /// as EnumRole; the rest are dropped silently. Any exception is logged and the roles
        /// collected so far are returned.
        /// </summary>
        private EnumRole[] SetupUserRoles(IConfigurationSection childConfig)
        {
            List<EnumRole> returnlist = new List<EnumRole>();
            try
            {
                foreach (string lValue in childConfig.GetSection("UserRoles").GetChildren().Select(c => c.Value.Trim()).ToArray())
                {
                    if (Enum.TryParse(lValue, out EnumRole role))
                    {
                        returnlist.Add(role);
                    }
                }
            }
            catch (Exception lEx)
            {
                _logger.LORVENIAFatal("SetupUserRoles from LogConfiguration", lEx);
            }

            return returnlist.ToArray();
        }

        /// <summary>
        /// Reads the level from log4net.config rather than from the live logger, so it reflects the
        /// file. The last matching node with a value attribute wins, and ERROR is returned when
        /// none has one. A value that is not an EnumLogLevel name makes Enum.Parse throw
        /// ArgumentException.
        /// </summary>
        public EnumLogLevel GetLogLevel(string logFileKey)
        {
            if (string.IsNullOrEmpty(logFileKey))
            {
                throw new ArgumentNullException(nameof(logFileKey));
            }
            ConfiguredLogfileModel foundConfiguredLogfileModel = GetConfiguredLogfiles().FirstOrDefault(m => m.LogFileKey == logFileKey)
                           ?? throw new BusinessLayerException($"{nameof(logFileKey)} not found");

            string lFoundLogLevel = EnumLogLevel.ERROR.ToString();

            string lPathProductConfigFile = Path.Combine(_WebAppDirectoryAccessor.GetWebAppRootDirectory().FullName, WebConfigName);

            XmlDocument doc = new XmlDocument();
            doc.Load(lPathProductConfigFile);
            var levels = doc.SelectNodes(string.Format(XMLLogLevelPath, foundConfiguredLogfileModel.LoggerName));
            foreach (XmlNode level in levels)
            {
                XmlAttribute valueAttr = level.Attributes["value"];
                if (valueAttr != null)
                {
                    lFoundLogLevel = valueAttr.Value;
                }
            }

            return (EnumLogLevel)Enum.Parse(typeof(EnumLogLevel), lFoundLogLevel);
        }

        #endregion
    }
}
