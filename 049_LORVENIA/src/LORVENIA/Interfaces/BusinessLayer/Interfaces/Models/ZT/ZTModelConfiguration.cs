/*
 * Derives the paths the ZT display needs from three root directories. The configuration SQLite
 * file sits under the data directory. QML, image, font and sound folders sit under a _working
 * folder in the home directory. Custom image, icon library, CI logo and upload logo folders sit
 * under a custom folder in the app directory. Every path is fixed in the constructor, and the Uri
 * properties wrap them anew on each read. The class also maps a device type string to a platform
 * name, which SetPlatformName stores on the instance.
 */
using System;
using System.IO;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT
{
    public class ZTModelConfiguration
    {
        private readonly string _KonfigurationDatabaseConnectionString;
        private readonly string _KonfigurationDatabaseFilePath;

        private readonly string _QmlDirPath;
        private readonly string _ImageDirPath;
        private readonly string _FontDirPath;
        private readonly string _SoundDirPath;
        private readonly string _CustomImagesDirPath;
        private readonly string _CustomIconLibDirPath;
        private readonly string _CustomCILogoDirPath;
        private readonly string _CustomDeviceUploadLogoDirPath;

        /// <summary>
        /// Reads _QmlMainDirName, which is declared further down; declaration order does not matter
        /// for a property read.
        /// </summary>
        public string QmlMainDirName => _QmlMainDirName;
        public string ZTHAL_Type { get; set; }

        /// <summary>
        /// _working is the shared middle segment of the four home-directory paths, so changing it
        /// moves QML, images, fonts and sounds together.
        /// </summary>
        private readonly string _WorkingDirName = "_working";
        private readonly string _MainQmlFilePrefix = "main";
        /// <summary>
        /// Includes the leading dot, so it is appended directly to a file name.
        /// </summary>
        public string QmlFileExtension { get; } = ".qml";

        private readonly string _QmlDirName = "qml";
        private readonly string _QmlComponentsDirName = "components";
        private readonly string _QmlStylesDirName = "styles";
        private readonly string _QmlFormsDirName = "forms";
        private readonly string _QmlScriptsDirName = "scripts";
        private readonly string _QmlMainDirName = "main";
        private readonly string _ImageDirName = "images";
        private readonly string _IconLibDirName = "iconlibze";
        private readonly string _CILogoDirName = "logoci";
        private readonly string _DeviceUploadLogoDirName = "logodeviceupload";
        private readonly string _IconLibArchiveFileName = "ctiiconlibze.zip";
        private readonly string _FontDirName = "fonts";
        private readonly string _SoundDirName = "sounds";
        /// <summary>
        /// custom is the shared middle segment of all four app-directory paths built in the
        /// constructor.
        /// </summary>
        private readonly string _CustomFilesDirName = "custom";
        /// <summary>
        /// Only a file name; no directory is combined with it here.
        /// </summary>
        public string CompanyLogoFilename { get; } = "company_logo.png";

        /// <summary>
        /// Starts as karo and changes only through SetPlatformName, since the setter is private.
        /// </summary>
        public string PlatformName { get; private set; } = "karo";

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="dataDirPath"></param>
        /// <param name="homeDirPath"></param>
        /// <param name="appDirPath"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public ZTModelConfiguration(string dataDirPath, string homeDirPath, string appDirPath)
        {
            // All three roots are checked before any path is built, so a blank home or app
            // directory fails even when the data path is fine; whitespace counts as missing.
            if (string.IsNullOrWhiteSpace(dataDirPath))
            {
                throw new ArgumentNullException(nameof(dataDirPath));
            }
            if (string.IsNullOrWhiteSpace(homeDirPath))
            {
                throw new ArgumentNullException(nameof(homeDirPath));
            }
            if (string.IsNullOrWhiteSpace(appDirPath))
            {
                throw new ArgumentNullException(nameof(appDirPath));
            }

            // _KonfigurationDatabaseName is static and already initialized here. Example: data dir
            // /data gives Data Source=/data/ZT.ConfigDB.sqlite;Pooling=False; since the pooling
            // flag interpolates as False.
            _KonfigurationDatabaseConnectionString = $"Data Source={Path.Combine(dataDirPath, _KonfigurationDatabaseName)};Pooling={IsEnabledDbConnectionPooling};";
            _KonfigurationDatabaseFilePath = Path.Combine(dataDirPath, _KonfigurationDatabaseName);

            // Example on a system that uses '/': home /home/u gives /home/u/_working/qml, with
            // images, fonts and sounds beside it under the same _working folder.
            _QmlDirPath = Path.Combine(homeDirPath, _WorkingDirName, _QmlDirName);
            _ImageDirPath = Path.Combine(homeDirPath, _WorkingDirName, _ImageDirName);
            _FontDirPath = Path.Combine(homeDirPath, _WorkingDirName, _FontDirName);
            _SoundDirPath = Path.Combine(homeDirPath, _WorkingDirName, _SoundDirName);
            // These read the public name properties, whose backing fields are already set by their
            // initializers before the constructor body runs; app dir /app gives
            // /app/custom/images.
            _CustomImagesDirPath = Path.Combine(appDirPath, CustomFilesDirName, ImageDirName);
            _CustomIconLibDirPath = Path.Combine(appDirPath, CustomFilesDirName, IconLibDirName);
            _CustomCILogoDirPath = Path.Combine(appDirPath, CustomFilesDirName, CILogoDirName);
            _CustomDeviceUploadLogoDirPath = Path.Combine(appDirPath, CustomFilesDirName, DeviceUploadLogoDirName);
        }


        /// <summary>
        /// Static, unlike the TC configuration's instance field, so the name can be read through
        /// KonfigurationDatabaseName without an instance.
        /// </summary>
        private static readonly string _KonfigurationDatabaseName = "ZT.ConfigDB.sqlite";

        public static readonly bool IsEnabledDbConnectionPooling = false;

        public static string KonfigurationDatabaseName => _KonfigurationDatabaseName;

        public bool ExistsKonfigurationDatabase()
        {
            bool result = false;
            try
            {
                // Exceptions from the existence check are swallowed, so any failure is reported as
                // false.
                result = File.Exists(_KonfigurationDatabaseFilePath);
            }
            catch { }

            return result;
        }

        public string KonfigurationDatabaseConnectionString => _KonfigurationDatabaseConnectionString;
        public string KonfigurationDatabaseFilePath => _KonfigurationDatabaseFilePath;
        public string QmlDirName => _QmlDirName;
        public string QmlDirPath => _QmlDirPath;
        /// <summary>
        /// Builds a new Uri on each read; the path must be absolute, because the Uri(string)
        /// constructor throws UriFormatException for a relative one.
        /// </summary>
        public Uri QmlDirUri => new Uri(QmlDirPath);
        public string MainQmlFilePrefix => _MainQmlFilePrefix;
        /// <summary>
        /// Yields the same directory as QmlDirPath.
        /// </summary>
        public string MainQmlPath => QmlDirPath;
        public string ImageDirName => _ImageDirName;
        public string IconLibDirName => _IconLibDirName;
        public string CILogoDirName => _CILogoDirName;
        public string DeviceUploadLogoDirName => _DeviceUploadLogoDirName;
        public string IconLibArchiveFileName => _IconLibArchiveFileName;
        public string ImageDirPath => _ImageDirPath;
        public Uri ImageDirUri => new Uri(ImageDirPath);

        /// <summary>
        /// Verzeichnisname der QMLs für wiederverwendbare Komponenten
        /// </summary>
        public string QmlComponentsDirName => _QmlComponentsDirName;

        /// <summary>
        /// Verzeichnisname der QMLs für wiederverwendbare Styleelemente (z.B. Colors, Fonts)
        /// </summary>
        public string QmlStylesDirName => _QmlStylesDirName;

        /// <summary>
        /// Verzeichnisname der QMLs für Formulare
        /// </summary>
        public string QmlFormsDirName => _QmlFormsDirName;

        /// <summary>
        /// Verzeichnisname der QMLs für JavaScripts
        /// </summary>
        public string QmlScriptsDirName => _QmlScriptsDirName;

        public string FontDirName => _FontDirName;
        public string FontDirPath => _FontDirPath;
        public Uri FontDirUri => new Uri(FontDirPath);

        /// <summary>
        /// Verzeichnisname der benutzerdefinierten Inhalte wie Bilder, Logo etc.
        /// </summary>
        public string CustomFilesDirName => _CustomFilesDirName;

        /// <summary>
        /// Verzeichnispfad der benutzerdefinierten Bilder
        /// </summary>
        public string CustomImagesDirPath => _CustomImagesDirPath;

        /// <summary>
        /// Verzeichnispfad der benutzerdefinierten Iconlib
        /// </summary>
        public string CustomIconLibDirPath => _CustomIconLibDirPath;

        /// <summary>
        /// Verzeichnispfad des benutzerdefinierten CI-Logo
        /// </summary>
        public string CustomCILogoDirPath => _CustomCILogoDirPath;

        /// <summary>
        /// Verzeichnispfad der benutzerdefinierten Logo des Device-Upload
        /// </summary>
        public string CustomDeviceUploadLogoDirPath => _CustomDeviceUploadLogoDirPath;

        /// <summary>
        /// Like the other Uri properties, it is recreated on each read, here from the app-directory
        /// path, and needs that path to be absolute.
        /// </summary>
        public Uri CustomImagesDirUri => new Uri(CustomImagesDirPath);

        /// <summary>
        /// Verzeichnisname für Sounds
        /// </summary>
        public string SoundDirName => _SoundDirName;

        /// <summary>
        /// Verzeichnispfad für Sounds
        /// </summary>
        public string SoundDirPath => _SoundDirPath;

        /// <summary>
        /// Stores and returns the mapped name, so later reads of PlatformName match the last call.
        /// </summary>
        public string SetPlatformName(string deviceType)
        {
            PlatformName = GetPlatformName(deviceType);
            return PlatformName;
        }

        /// <summary>
        /// Static, so callers can map a type without an instance. Equals compares ordinally and
        /// case-sensitively, so the same name in other casing falls through to karo.
        /// </summary>
        public static string GetPlatformName(string deviceType)
        {
            // Null or blank input is replaced by the ZTKaro name, which matches none of the checks
            // below and so ends at the karo default.
            if (string.IsNullOrWhiteSpace(deviceType))
            {
                deviceType = LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDeviceIdentityDeviceTypes.ZTKaro.ToString();
            }
            
            // Example: the string ZTKaroTouch, as the enum's ToString gives it, returns karotouch.
            // Any type not listed, including ZTKaro, returns karo.
            if (deviceType.Equals(LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDeviceIdentityDeviceTypes.ZTKaroTouch.ToString()))
            {
                return "karotouch";
            }
            
            if (deviceType.Equals(LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDeviceIdentityDeviceTypes.ZTMobileApp.ToString()))
            {
                return "mobileapp";
            }

            if (deviceType.Equals(LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDeviceIdentityDeviceTypes.ZTWebApp.ToString()))
            {
                return "webapp";
            }

            return "karo";
        }
    }
}
