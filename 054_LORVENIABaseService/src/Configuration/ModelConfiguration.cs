/*
 * Derives the application's directory, file and database locations from one home directory given
 * at construction. The constructor stores that home in a static field, fixes the two SQLite
 * database file paths from it and builds the TC and ZT sub-configurations from the data, home and
 * app paths. Most path properties are recomputed on every read by joining the home directory with
 * fixed folder names. The database paths stay as set by the last constructor call. Because the
 * home and database paths are static, every instance shares them, and a new construction changes
 * them for all.
 */
namespace LORVENIA.Base.Service.Configuration
{
    using System;
    using System.IO;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
    using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;

    /// <summary>
    /// Every directory getter chains back to HomeDirPath. Data and logs sit under the app folder,
    /// while the update, capture, VPN system, conf and custom CA folders sit directly under the
    /// home.
    /// </summary>
    public class ModelConfiguration : IModelConfiguration
    {
        protected static readonly string _RenbetixAppDir = "netcoreapp";
        protected static readonly string _IconDirName = "Icons";
        protected static readonly string _SoundDirName = "sounds";
        protected static readonly string _DataDirName = "App_Data";
        protected static readonly string _DataFactoryDefaultDirName = "FactoryDefault";
        protected static readonly string _LogDirName = "Logs";
        protected static readonly string _UpdateDirectoryName = "_update";
        protected static readonly string _NetcoreAppUpdateDirectoryName = "firmwareupdate";
        protected static readonly string _CaptureDirectoryName = "_capture";
        protected static readonly string _VpnConfigDirName = "vpn_config";
        protected static readonly string _CustomCACertificateDirName = "custom_ca";
        protected static readonly string _SystemConfigFilesDirName = "conf";
        protected static readonly string _SystemConfigFilesFactoryDefaultDirName = "default";

        /// <summary>
        /// Static and written by each constructor call, so all instances read the most recent home
        /// directory; it stays null until the first construction.
        /// </summary>
        protected static string _RenbetixHomeDir;
        /// <summary>
        /// Read each time a connection string is built, so a change affects only strings built
        /// afterwards; it is false by default and is interpolated as "True" or "False".
        /// </summary>
        public static bool IsEnabledDbConnectionPooling;

        #region Base
        /// <summary>
        /// Absolute paths that do not depend on the home directory.
        /// </summary>
        public string NetAppUeberwachungFilePath { get; } = "/var/run/ctiapp_run";

        public string NetAppStartedFilePath { get; } = "/var/run/netappstarted";

        protected static string _EreignisDatabaseFilePath;
        protected static string _LORVENIAConfigDatabaseFilePath;
        public ModelConfiguration(string renbetixHomeDirectory)
        {
            // Null, empty and whitespace-only homes are all rejected, each reported as
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(renbetixHomeDirectory))
            {
                throw new ArgumentNullException(nameof(renbetixHomeDirectory));
            }

            // Must be set before the lines below, since DataDirPath resolves through AppDirPath
            // and HomeDirPath to this field.
            _RenbetixHomeDir = renbetixHomeDirectory;

            // The database file paths are fixed here, once per construction. For example, a home
            // of "/opt/renbetix" gives "/opt/renbetix/netcoreapp/App_Data/LORVENIA.EreignisDB.sqlite".
            _EreignisDatabaseFilePath = Path.Combine(DataDirPath, EreignisDatabaseName);
            _LORVENIAConfigDatabaseFilePath = Path.Combine(DataDirPath, LORVENIAConfigDatabaseName);

            // Both sub-configurations receive path strings computed at this moment from the new
            // home.
            TC = new TCModelConfiguration(DataDirPath);
            ZT = new ZTModelConfiguration(DataDirPath, HomeDirPath, AppDirPath);
        }

        public string IconDirPath
        {
            get
            {
                return Path.Combine(DataDirPath, _IconDirName);
            }
        }

        public string SoundDirPath
        {
            get
            {
                return Path.Combine(DataDirPath, _SoundDirName);
            }
        }

        protected static string _EreignisDatabaseName = "LORVENIA.EreignisDB.sqlite";
        protected static string _LORVENIAConfigDatabaseName = "LORVENIA.ConfigDB.sqlite";
        public TCModelConfiguration TC { get; set; }
        public ZTModelConfiguration ZT { get; set; }

        
        /// <summary>
        /// Static, so it can be read before any instance exists; the constructor joins it with
        /// DataDirPath.
        /// </summary>
        public static string EreignisDatabaseName
        {
            get
            {
                return _EreignisDatabaseName;
            }
        }

        public static string LORVENIAConfigDatabaseName
        {
            get
            {
                return _LORVENIAConfigDatabaseName;
            }
        }

        /// <summary>
        /// c# plattform dir name
        /// </summary>
        public static string AppDirName
        {
            get
            {
                return _RenbetixAppDir;
            }
        }

        public string HomeDirPath
        {
            get
            {
                return _RenbetixHomeDir;
            }
        }

        public string AppDirPath
        {
            get
            {
                return Path.Combine(HomeDirPath, _RenbetixAppDir);
            }
        }

        /// <summary>
        /// Update and capture folders sit directly under the home, outside the app folder, e.g.
        /// "/opt/renbetix/_update".
        /// </summary>
        public string UpdateDirPath
        {
            get
            {
                return Path.Combine(HomeDirPath, _UpdateDirectoryName);
            }
        }
        public string NetcoreAppUpdateDirPath
        {
            get
            {
                return Path.Combine(HomeDirPath, _NetcoreAppUpdateDirectoryName);
            }
        }

        public string CaptureDirPath
        {
            get
            {
                return Path.Combine(HomeDirPath, _CaptureDirectoryName);
            }
        }

        /// <summary>
        /// With home "/opt/renbetix" this gives "/opt/renbetix/netcoreapp/App_Data"; the icon,
        /// sound and VPN config folders and both database paths build on it.
        /// </summary>
        public string DataDirPath
        {
            get
            {
                return Path.Combine(AppDirPath, _DataDirName);
            }
        }

        public string FactoryDefaultDataDirPath
        {
            get
            {
                // Nested under DataDirPath, e.g. "/opt/renbetix/netcoreapp/App_Data/FactoryDefault".
                return Path.Combine(AppDirPath, _DataDirName, _DataFactoryDefaultDirName);
            }
        }

        /// <summary>
        /// Logs sit beside App_Data inside the app folder, e.g. "/opt/renbetix/netcoreapp/Logs".
        /// </summary>
        public string LogDirPath
        {
            get
            {
                return Path.Combine(AppDirPath, _LogDirName);
            }
        }

        public string VpnConfigDirPath
        {
            get
            {
                return Path.Combine(DataDirPath, _VpnConfigDirName);
            }
        }

        /// <summary>
        /// Uses the same folder name as VpnConfigDirPath but directly under the home, e.g.
        /// "/opt/renbetix/vpn_config" versus "/opt/renbetix/netcoreapp/App_Data/vpn_config".
        /// </summary>
        public string VpnSystemConfigDirPath
        {
            get
            {
                return Path.Combine(HomeDirPath, _VpnConfigDirName);
            }
        }

        public string SystemConfigFilesPath
        {
            get
            {
                return Path.Combine(HomeDirPath, _SystemConfigFilesDirName);
            }
        }

        public string DefaultSystemConfigFilesPath
        {
            get
            {
                // Nested under SystemConfigFilesPath, e.g. "/opt/renbetix/conf/default".
                return Path.Combine(HomeDirPath, _SystemConfigFilesDirName, _SystemConfigFilesFactoryDefaultDirName);
            }
        }

        public string CustomCACertificatesDirPath
        {
            get
            {
                return Path.Combine(HomeDirPath, _CustomCACertificateDirName);
            }
        }

        public string EreignisDatabaseConnectionString
        {
            get
            {
                // Uses the path fixed in the constructor rather than recomputing it, giving e.g.
                // "Data
                // Source=/opt/renbetix/netcoreapp/App_Data/LORVENIA.EreignisDB.sqlite;Pooling=False;"
                // while pooling is off.
                return $"Data Source={_EreignisDatabaseFilePath};Pooling={IsEnabledDbConnectionPooling};";
            }
        }

        public string LORVENIAConfigDatabaseFilePath
        {
            get
            {
                return _LORVENIAConfigDatabaseFilePath;
            }
        }

        /// <summary>
        /// Built the same way as the Ereignis string, from the configuration database path and the
        /// current pooling flag.
        /// </summary>
        public string LORVENIAConfigDatabaseConnectionString
        {
            get
            {
                return $"Data Source={_LORVENIAConfigDatabaseFilePath};Pooling={IsEnabledDbConnectionPooling};";
            }
        }
      

        /// <summary>
        /// Any exception from the file check is swallowed and reported as false, so false means the
        /// file is either missing or could not be checked.
        /// </summary>
        public bool ExistsEreignisDatabase()
        {
            var result = false;

            try
            {
                result = File.Exists(_EreignisDatabaseFilePath);
            }
            catch
            {
                // do nothing
            }

            return result;
        }

        /// <summary>
        /// Follows the same swallow-and-return-false rule as ExistsEreignisDatabase, applied to the
        /// configuration database path.
        /// </summary>
        public bool ExistsLORVENIAConfigDatabase()
        {
            var result = false;
            try
            {
                result = File.Exists(_LORVENIAConfigDatabaseFilePath);
            }
            catch
            {
                // do nothing
            }
            return result;
        }

        #endregion
    }
}
