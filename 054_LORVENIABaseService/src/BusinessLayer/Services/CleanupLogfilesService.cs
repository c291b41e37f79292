/*
 * Runs three log cleanups in a fixed order when Execute is called more than two hours after the
 * last run. The steps are the log file reader's CleanUpLogFiles, a delete on the syslog repository
 * when the SyslogPermanent setting is enabled, and a delete on the mobile log repository. A flag
 * set before a lock turns a second Execute during a run into a log message. The finally resets the
 * flag and restarts the two-hour timer even when a step throws. MaxLogfileDays is read from the
 * app settings at construction and logged.
 */
using System;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class CleanupLogfilesService : ICleanupLogfilesService
    {

        #region Attributes

        private static readonly ILog _logger = LogManager.GetLogger( Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService );

        private readonly ILogfileInfoReaderService    _LogfileInfoReaderService;
        private readonly IEinstellungService _EinstellungService;
        private const    double              _CleanupLogfileSeconds = 2 * 3600; // 2 Stunden
        private          bool                _IsCleanupRunning;

        private readonly ISyslogRepository   _SyslogRepository;
        private readonly IMobilfunkLogRepository  _MobilfunkLogRepository;

        private readonly object _CleanupFilesLockObject = new();
        /// <summary>
        /// Starts at GlobalConst.MaxLogfileDays; InitSettings overwrites it when the MaxLogfileDays
        /// app setting is present.
        /// </summary>
        private          int     _MaxLogfileDays        = GlobalConst.MaxLogfileDays;
        /// <summary>
        /// Set at construction, again in InitSettings and after every run, so the first cleanup
        /// comes two hours after start.
        /// </summary>
        private          DateTime              _LastCleanupLogfileUtc = DateTime.Now.ToUniversalTime();
        
        #endregion Attributes

        #region Properties

        private DateTime LastCleanupLogfileUtc
        {
            get => _LastCleanupLogfileUtc;
            set => _LastCleanupLogfileUtc = value.ToUniversalTime();
        }

        #endregion Properties


        #region Constructors

        public CleanupLogfilesService( ILogfileInfoReaderService logfileInfoReaderService, 
                                       IEinstellungService einstellungService,
                                       ISyslogRepository syslogRepository,
                                       IMobilfunkLogRepository mobilfunkLogRepository)
        {
            _LogfileInfoReaderService  = logfileInfoReaderService ?? throw new ArgumentNullException( nameof( logfileInfoReaderService ) );
            _EinstellungService        = einstellungService       ?? throw new ArgumentNullException( nameof( einstellungService ) );
            _SyslogRepository         = syslogRepository        ?? throw new ArgumentNullException( nameof( syslogRepository ) );
            _MobilfunkLogRepository   = mobilfunkLogRepository  ?? throw new ArgumentNullException( nameof( mobilfunkLogRepository ) );
            
            InitSettings();
        }

        #endregion Constructors

        #region Public-Methods

        /// <summary>
        /// Example: 7201 seconds after the last run the three steps run, while at 7199 only the
        /// debug message is logged; Duration() also makes a clock set back by more than two hours
        /// trigger a run.
        /// </summary>
        public void Execute()
        {
            var ts = DateTime.Now.ToUniversalTime() - LastCleanupLogfileUtc;
            if ( !_IsCleanupRunning )
            {
                if ( ts.Duration().TotalSeconds > _CleanupLogfileSeconds )
                {
                    // The flag is set before taking the lock, so an Execute that reads it after
                    // this point logs instead of waiting on the lock.
                    _IsCleanupRunning = true;
                    lock ( _CleanupFilesLockObject )
                    {
                        try
                        {
                            // CleanUpLogFiles has no catch here, so if it throws, the two
                            // repository deletes are skipped and the exception leaves Execute
                            // after the finally. The other two steps catch and log their own
                            // failures.
                            _LogfileInfoReaderService.CleanUpLogFiles();
                            DeleteSysLogPermanent();
                            DeleteMobilfunkLog();
                        }
                        finally
                        {
                            _IsCleanupRunning      = false;
                            LastCleanupLogfileUtc = DateTime.Now;
                        }
                    }
                    return;
                }
            }
            
            _logger.LORVENIADebug( "CleanupLogfilesService nichts fällig" );
        }

        /// <summary>
        /// An empty or whitespace setting keeps the default and logs a warning; Convert.ToInt32
        /// throws on a non-numeric value, which the catch logs while the default stays.
        /// </summary>
        private void InitSettings()
        {

            try
            {
                string? tmpStr = ConfigHelper.GetConfigValue( "MaxLogfileDays", "AppSettings" );
                if ( string.IsNullOrWhiteSpace( tmpStr ) )
                {
                    _logger.LORVENIAWarn( "CleanupLogfilesService.InitSettings AppSetting.MaxLogfileDays not found" );
                }
                else
                {
                    _MaxLogfileDays = Convert.ToInt32( tmpStr );
                }
            }
            catch ( Exception ex )
            {
                _logger.LORVENIAFatal( "CleanupLogfilesService.InitSettings AppSetting.DatabaseCleanupClockTime", ex );
            }

            LastCleanupLogfileUtc = DateTime.Now;
            _IsCleanupRunning    = false;
            _logger.LORVENIADebug( "CleanupLogfilesService.InitSettings {0}={1} Tage. {2}={3}", nameof( _MaxLogfileDays ), _MaxLogfileDays.ToString(), nameof( LastCleanupLogfileUtc ), LastCleanupLogfileUtc.ToString() );
        }

        public void CleanupAllDatabases()
        {
           // überschreibt den Zeitintervall Aufruf, daher nichts zu tun
        }
        #endregion Public-Methods

        #region private-Methods

        /// <summary>
        /// The syslog repository is cleared only when the SyslogPermanent setting exists and is
        /// enabled. A missing setting is logged as an error with no exception object, and a
        /// disabled one as debug.
        /// </summary>
        private void DeleteSysLogPermanent()
        {
            var einstellungModel = _EinstellungService.GetByName( EnumEinstellungNamen.SyslogPermanent.ToString() );
            if ( einstellungModel == null )
            {
                _logger.LORVENIAError( "DeleteSysLogPermanent EinstellungModel not found", null! );
                return;
            }
            if ( !einstellungModel.IsEnabled )
            {
                _logger.LORVENIADebug( "DeleteSysLogPermanent SyslogPermanent is {0}", einstellungModel.IsEnabled.ToString() );
                return;
            }

            try
            {
                _SyslogRepository.Delete();
            }
            catch ( Exception ex )
            {
                _logger.LORVENIAFatal( "DeleteSysLogPermanent", ex );
            }
        }

        /// <summary>
        /// Errors are logged and not rethrown, so a failure here does not stop Execute from
        /// resetting its flag and timer.
        /// </summary>
        private void DeleteMobilfunkLog()
        {
            try
            {
                _MobilfunkLogRepository.DeleteLog();
            }
            catch ( Exception ex )
            {
                _logger.LORVENIAFatal( "DeleteMobilfunkLog", ex );
            }
        }

       
        #endregion
    }
}
