/*
 * Deletes old firmware update directories from the model's home directory, at most once per 12
 * hours of Execute calls. DeleteAll picks top-level folders whose names start with the firmware
 * name, pass FirmwareHelper.CheckFirmwareDirectoryname and do not contain the running firmware
 * version. It keeps the newest countKeepVersions of these by creation time and removes the rest
 * recursively. A flag plus a lock keep runs from overlapping, and every run, with or without
 * deletions, resets the 12-hour timer.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class CleanupFirmwareupdateService : ICleanupFirmwareupdateService
    {
        #region Attributes

        private static readonly ILog _logger = LogManager.GetLogger( Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService );

        /// <summary>
        /// Set in InitSettings and in the finally of every DeleteAll run that gets past the flag
        /// check.
        /// </summary>
        private DateTime _LastCleanupUtc;

        private const double _CleanupSeconds = 12 * 3600; // 12 Stunden
        private bool _IsCleanupRunning;

        private readonly IModelConfiguration _ModelConfiguration;
        private readonly ISystemInfoService _SysteminfoService;

        private readonly object _CleanupFilesLockObject = new();

        #endregion Attributes

        #region Properties

        private DateTime LastCleanupUtc
        {
            get => _LastCleanupUtc;
            set => _LastCleanupUtc = value.ToUniversalTime();
        }

        #endregion Properties

        #region Constructors

        public CleanupFirmwareupdateService( IModelConfiguration modelConfiguration, 
                                             ISystemInfoService systemInfoService)
        {
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException( nameof( modelConfiguration ) );
            _SysteminfoService  = systemInfoService ?? throw new ArgumentNullException( nameof( systemInfoService ) );

            InitSettings();
        }

        #endregion Constructors

        #region Public-Methods

        /// <summary>
        /// Compares the absolute gap since LastCleanupUtc with 43200 seconds; past that it calls
        /// DeleteAll keeping one old version, and otherwise, or while a run is active, it only
        /// logs.
        /// </summary>
        public void Execute()
        {
            var ts = DateTime.Now.ToUniversalTime() - LastCleanupUtc;
            if ( !_IsCleanupRunning )
            {
                if ( ts.Duration().TotalSeconds > _CleanupSeconds )
                {
                    DeleteAll(1);
                    return;
                }
            }

            _logger.LORVENIADebug( "CleanupFirmwareupdateService nichts fällig" );
        }

        private void InitSettings()
        {
            LastCleanupUtc = DateTime.Now;
            _IsCleanupRunning = false;
            _logger.LORVENIADebug( "CleanupFirmwareupdateService.InitSettings {0}={1}", nameof( LastCleanupUtc ), LastCleanupUtc.ToString() );
        }

        public void CleanupAllDatabases()
        {
            // überschreibt den Zeitintervall Aufruf, daher nichts zu tun
        }

        #endregion Public-Methods

        /// <summary>
        /// countKeepVersions counts old directories kept besides the current one; 0 deletes all of
        /// them.
        /// </summary>
        public void DeleteAll(int countKeepVersions = 1)
        {
            if ( _IsCleanupRunning) return;

            lock ( _CleanupFilesLockObject )
            {
                _IsCleanupRunning = true;

                try
                {
                    var currentFirmwareVersion = _SysteminfoService.GetSystemInfo().FirmwareVersion;
                    // Path.Combine with a single argument returns it unchanged, so homePath is
                    // just HomeDirPath.
                    string homePath = System.IO.Path.Combine($@"{_ModelConfiguration.HomeDirPath}");
                    string firmwareStartsWithName = FirmwareHelper.GetFirmwareName(); // für die besseren namen des Verzeichnises

                    _logger.LORVENIAInfo( "CleanupFirmwareupdateService current Firmware '{0}'", currentFirmwareVersion );

                    var dirInfo = new DirectoryInfo(homePath);
                    // Matching with Contains protects any folder whose name includes the current
                    // version string, not only an exact match.
                    var dirInfos = (dirInfo.GetDirectories(firmwareStartsWithName + "*", SearchOption.TopDirectoryOnly))
                                     .Where(f => FirmwareHelper.CheckFirmwareDirectoryname( f.Name ) 
                                              && !f.Name.Contains(currentFirmwareVersion, StringComparison.OrdinalIgnoreCase)
                                            ).ToArray();
  
                    if ( dirInfos == null || dirInfos.Length == 0 )
                    {
                        _logger.LORVENIADebug( "CleanupFirmwareupdateService no Directories found" );
                        // Returning here still passes through the finally, so the timer is reset
                        // even when nothing was found.
                        return;
                    }

                    // Example: three old folders with countKeepVersions 1 keep the newest one and
                    // put the two older ones in toDelete, newest first.
                    var toDelete = dirInfos.OrderByDescending( di => di.CreationTime ).Skip( countKeepVersions ).ToArray();
                    // Every name in toDelete is parsed into a Version before any deletion; a parse
                    // exception here is outside the per-folder catch, so it leaves DeleteAll with
                    // nothing deleted while the finally still clears the flag.
                    var versions = toDelete.Select( f => new Version( f.Name.Replace( firmwareStartsWithName, string.Empty ) ) ).ToArray();
                    for ( int i = 0; i < versions.Length; i++ )
                    {
                       string versionString = versions[i].ToString();
                       try
                       {
                           _logger.LORVENIADebug( "CleanupFirmwareupdateService deleting Version '{0}' ...", versionString );

                           // Taken by position from the folders not kept, matching the parsed version.
                           var directory = toDelete[i];
                           // A failed delete is logged with its version, and the loop moves on to
                           // the next folder.
                           if ( directory is { Exists: true } )
                           {
                               directory.Delete( recursive: true );
                               _logger.LORVENIAInfo( "CleanupFirmwareupdateService Version '{0}' deleted.", versionString );
                           }
                           
                           
                        }
                       catch(Exception ex)
                       {
                          _logger.LORVENIAFatal( "CleanupFirmwareupdateService DeleteVersion '{0}'", ex, versionString );   
                       }
                    }
                }
                finally
                {
                  _IsCleanupRunning = false;
                  LastCleanupUtc = DateTime.Now;
                  _logger.LORVENIADebug( "CleanupFirmwareupdateService executed" );
                }
            }
        }
    }
}
