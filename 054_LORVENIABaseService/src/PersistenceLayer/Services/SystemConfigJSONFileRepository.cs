/*
 * Reads the device's system configuration from system_config.json in the hw_data folder under the
 * home directory and returns it, falling back to an entry with no fingerprint sensor when nothing
 * usable is read. The constructor resolves the home path from an environment variable into a
 * static field, so the last constructed instance sets the path for all of them. File reads are
 * serialized by a static lock, and read failures are logged, not thrown.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

using RENBETIX.Core.BusinessLayer;


using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers;


namespace LORVENIA.Base.Service.PersistenceLayer.Services
{
    public class SystemConfigJSONFileRepository : ISystemConfigRepository
    {
        protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Shared by every instance, so reads through this class happen one at a time within the
        /// process.
        /// </summary>
        private static readonly object _FileLock = new object();

        private static readonly string _HwDataDirName = "hw_data";
        private readonly JsonSerializerSettings _JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        /// <summary>
        /// Static, so each constructor call overwrites the path used by all existing instances.
        /// </summary>
        private static String _HomeDirPath;

        public SystemConfigJSONFileRepository()
        {
            // Construction fails with ArgumentNullException when the lookup yields null, so a
            // working instance always has a path.
            _HomeDirPath = EnvironmentHelper.GetEnvironmentVariable(GlobalConst.EnvironmentVariablePathName) ?? throw new System.ArgumentNullException("HomeDirPath not found");
        }

        public SystemConfigEntry GetSystemConfig()
        {
            _logger.LORVENIATraceFormat($"Enter {nameof(SystemConfigJSONFileRepository)}.{nameof(GetSystemConfig)} ...");

            try
            {
                var retValue = ReadSystemConfigFromFile();
                // Null here means the file is missing, reading or parsing threw, or the file holds
                // the JSON literal null.
                if (retValue is null)
                {
                    retValue = new SystemConfigEntry
                    {
                        FingerprintSensorType = (int)EnumFingerprintSensorType.None
                    };
                }

                _logger.LORVENIADebug($"{nameof(SystemConfigJSONFileRepository)}.{nameof(GetSystemConfig)} FingerprintSensorType '{retValue.FingerprintSensorType.ToString()}'");

                return retValue;
            }
            finally
            {
                _logger.LORVENIATraceFormat($"Leave {nameof(SystemConfigJSONFileRepository)}.{nameof(GetSystemConfig)}");
            }
        }

        private SystemConfigEntry ReadSystemConfigFromFile()
        {
            const string settingsFileName = "system_config.json";


            try
            {
                var filePath = Path.Combine(_HomeDirPath, _HwDataDirName, settingsFileName);

                if (File.Exists(filePath) == false)
                {
                    _logger.LORVENIAInfo("systemconfig file not exists");
                    return null;
                }

                _logger.LORVENIADebug($"Read SystemConfig-File '{filePath}' ...");

                SystemConfigEntry retValue;
                lock (_FileLock)
                {
                    // With NullValueHandling.Ignore, JSON nulls leave properties at their defaults
                    // instead of setting them to null.
                    retValue = JsonConvert.DeserializeObject<SystemConfigEntry>(File.ReadAllText(filePath, Encoding.UTF8), _JsonSettings);
                }

                _logger.LORVENIADebug($"SystemConfig.GetSystemConfig SystemConfigEntry.FingerprintSensorType '{retValue?.FingerprintSensorType.ToString()}'");
                return retValue;

            }
            catch (Exception ex)
            {
                // Swallowing the exception lets GetSystemConfig fall back to its default entry.
                _logger.LORVENIAFatal("SystemConfig getSystemConfig", ex);
            }

            return null;
        }
    }
}
