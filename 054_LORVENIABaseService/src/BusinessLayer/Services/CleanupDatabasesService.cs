/*
 * Prunes the events database on a timer and, on demand, runs a full pass over the events and
 * configuration databases plus two dependent cleanup services. Each Execute call starts the events
 * cleanup only once more than _CleanupEventsDbSeconds have passed since LastCleanupEventsDbUtc,
 * and every cleanup attempt resets that timestamp. CleanupAllDatabases runs the events cleanup, a
 * VACUUM of each database, then the ZT and TC cleanups when the device identity service reports
 * them available. It can be called directly or through CleanupAllDatabasesAsTask. The events
 * cleanup and both vacuums take one shared lock, and two flags make calls that arrive during a run
 * return without doing the work.
 */
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Base.Service.DBContext.Events;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using log4net;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class CleanupDatabasesService : ICleanupDatabasesService
    {
        #region Attributes

        private static readonly ILog _logger = LogManager.GetLogger( Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService );

        private readonly IDevicecontrollerEventsDBContextFactory _DBEreignisContextFactory;
        private readonly IDevicecontrollerConfigurationDBContextFactory _DBDCFConfigContextFactory;
        private readonly IEventService _EventService;
        /// <summary>
        /// Set for the duration of CleanupAllDatabases and read by IsCleanupAllRunning; a second
        /// call while it is true returns at once.
        /// </summary>
        private bool _IsCleanupAllRunning;
        /// <summary>
        /// Set inside the lock by the events cleanup and the events vacuum and cleared in their
        /// finally blocks; Execute and both of those methods skip their work while it is true.
        /// </summary>
        private bool _IsCleanupEventsRunning;
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IZeiterfassungscontrollerCleanupService _ZeiterfassungscontrollerCleanupService;
        private readonly ITuercontrollerCleanupService _TuercontrollerCleanupService;

        /// <summary>
        /// Shared by the events cleanup and both VACUUM calls, so at most one of those three lock
        /// bodies runs at a time.
        /// </summary>
        private readonly object _CleanupDBLockObject = new();
        /// <summary>
        /// Set at construction and again by InitSettings and after each events cleanup attempt, so
        /// the first timed cleanup comes one interval after start.
        /// </summary>
        private DateTime _LastCleanupEventsDbUtc = DateTime.Now.ToUniversalTime();
        /// <summary>
        /// Default interval of one hour; InitSettings replaces it with the
        /// DatabaseEventsCleanupIntervalSeconds app setting when that parses as an int.
        /// </summary>
        private int _CleanupEventsDbSeconds = 3600;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Stores every assigned time as UTC, so callers can assign DateTime.Now and Execute can
        /// subtract the stored value from the current UTC time directly.
        /// </summary>
        private DateTime LastCleanupEventsDbUtc
        {
            get => _LastCleanupEventsDbUtc;
            set => _LastCleanupEventsDbUtc = value.ToUniversalTime();
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException before
        /// InitSettings reads the interval.
        /// </summary>
        public CleanupDatabasesService(IDevicecontrollerEventsDBContextFactory   dbEreignisContextFactory,
                                       IDevicecontrollerConfigurationDBContextFactory   dbLORVENIAConfigContextFactory,
                                       IEventService eventService,
                                       IZeiterfassungscontrollerCleanupService zeiterfassungscontrollerCleanupService,
                                       ITuercontrollerCleanupService tuercontrollerCleanupService,
                                       IDeviceIdentityService deviceIdentityService)
        {
            _DBEreignisContextFactory = dbEreignisContextFactory ?? throw new ArgumentNullException(nameof(dbEreignisContextFactory));
            _DBDCFConfigContextFactory = dbLORVENIAConfigContextFactory ?? throw new ArgumentNullException(nameof(dbLORVENIAConfigContextFactory));
            _EventService = eventService ?? throw new ArgumentNullException(nameof(eventService));
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _ZeiterfassungscontrollerCleanupService = zeiterfassungscontrollerCleanupService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerCleanupService));
            _TuercontrollerCleanupService = tuercontrollerCleanupService ?? throw new ArgumentNullException(nameof(tuercontrollerCleanupService));

            InitSettings();
        }

        #endregion Constructors

        #region Public-Methods

        /// <summary>
        /// Duration() makes the gap absolute, so a clock set back by more than the interval also
        /// triggers a run. Example: with the default 3600, a call 3601 seconds after the last
        /// attempt cleans up, while one at 3599 only logs.
        /// </summary>
        public void Execute()
        {
            var ts = DateTime.Now.ToUniversalTime() - LastCleanupEventsDbUtc;
            if ( !_IsCleanupEventsRunning )
            {
                if ( ts.Duration().TotalSeconds > _CleanupEventsDbSeconds )
                {
                    CleanupLORVENIAEventsDataBase();
                    return;
                }
            }
            
            // Reached both when the interval has not passed and when an events cleanup is already
            // running.
            _logger.LORVENIADebug( "CleanupDatabasesService nichts fällig." );
        }

        /// <summary>
        /// Events are pruned before the VACUUMs, so space freed by the deletions can be reclaimed
        /// in the same pass. Exceptions from the two delegated cleanups are not caught here, but
        /// the finally still clears the flag.
        /// </summary>
        public void CleanupAllDatabases()
        {
            if ( _IsCleanupAllRunning )
            {
                _logger.LORVENIAInfo( "CleanupDatabasesService.CleanupAllDatabases already running." );
                return;
            }

            try
            {
                _IsCleanupAllRunning = true;
                _logger.LORVENIAInfo( "CleanupDatabasesService.CleanupAllDatabases started ..." );
                
                // This method clears _IsCleanupEventsRunning in its finally, so the events vacuum
                // that follows is not skipped because of it.
                CleanupLORVENIAEventsDataBase();
                VacuumLORVENIAEventsDatabase();
                VacuumLORVENIAConfigDatabase();

                // The two dependent cleanups run only when the identity service reports the
                // matching part available.
                if (_DeviceIdentityService.IsZTAvailable())
                {
                    _ZeiterfassungscontrollerCleanupService.CleanupAllDatabases();
                }
                if (_DeviceIdentityService.IsTCAvailable())
                {
                    _TuercontrollerCleanupService.CleanupAllDatabases();
                }
                _logger.LORVENIAInfo( "CleanupDatabasesService.CleanupAllDatabases finished." );
            }
            finally
            {
                _IsCleanupAllRunning = false;
            }
        }

        /// <summary>
        /// Starts CleanupAllDatabases on a new task and returns at once; the Task is not kept, so a
        /// caller checks IsCleanupAllRunning to see whether the pass is still active.
        /// </summary>
        public void CleanupAllDatabasesAsTask()
        {
            Task.Factory.StartNew( TaskWorkerMethod );
        }

        public bool IsCleanupAllRunning()
        {
            return _IsCleanupAllRunning;
        }

        #endregion Public-Methods

        #region private-Methods
        private void TaskWorkerMethod()
        {
            _logger.LORVENIADebug( "CleanupDatabaseService Task started ..." );
            
            CleanupAllDatabases();
            
            _logger.LORVENIADebug( "CleanupDatabaseService Task finished." );
        }

        /// <summary>
        /// A missing or non-integer setting keeps the 3600-second default and logs a warning, and
        /// an exception from ConfigHelper is logged with the default kept. int.TryParse also
        /// accepts zero and negatives, with which almost every Execute call would start a cleanup.
        /// </summary>
        private void InitSettings()
        {

            try
            {
                if ( !int.TryParse( ConfigHelper.GetConfigValue( "DatabaseEventsCleanupIntervalSeconds", "AppSettings" ), out int cleanupEventsDbSeconds ) )
                {
                    _logger.LORVENIAWarn( "CleanupDatabasesService.InitSettings AppSetting.DatabaseEventsCleanupIntervalSeconds not found" );
                }
                else
                {
                    _CleanupEventsDbSeconds = cleanupEventsDbSeconds;
                }
            }
            catch ( Exception ex )
            {
                _logger.LORVENIAFatal( "CleanupDatabasesService.InitSettings AppSetting.DatabaseEventsCleanupIntervalSeconds", ex );
            }

            LastCleanupEventsDbUtc = DateTime.Now;
            _logger.LORVENIADebug( "CleanupDatabasesService.InitSettings {0}={1} Uhr. {2}={3}", nameof( _CleanupEventsDbSeconds ), _CleanupEventsDbSeconds.ToString(), nameof( LastCleanupEventsDbUtc ), LastCleanupEventsDbUtc.ToString() );

            _IsCleanupAllRunning = false;
            _IsCleanupEventsRunning = false;
        }

        /// <summary>
        /// Skipped while the events flag is set. The raw VACUUM runs on a context created for this
        /// call and disposed at the end of the lock block; failures are logged, not rethrown.
        /// </summary>
        private void VacuumLORVENIAEventsDatabase()
        {
            if ( _IsCleanupEventsRunning )
            {
                _logger.LORVENIAInfo( "CleanupDatabasesService.VacuumLORVENIAEventsDatabase already running." );
                return;
            }

            _logger.LORVENIAInfo( "CleanupDatabasesService.VacuumLORVENIAEventsDatabase started ..." );

            try
            {
                lock ( _CleanupDBLockObject )
                {
                    _IsCleanupEventsRunning = true;

                    using var db = _DBEreignisContextFactory.CreateDbContext();
                    db.Database.ExecuteSqlRaw( "VACUUM;" );
                }

                _logger.LORVENIAInfo( "CleanupDatabasesService.VacuumLORVENIAEventsDatabase succeeded." );
            }
            catch ( Exception ex )
            {
                _logger.LORVENIAFatal( "CleanupDatabasesService.VacuumLORVENIAEventsDatabase", ex );
            }
            finally
            {
                _IsCleanupEventsRunning = false;
            }
        }

        /// <summary>
        /// Checks no flag, unlike the events vacuum, but the shared lock still makes it wait for
        /// any running events cleanup or vacuum; failures are logged, not rethrown.
        /// </summary>
        private void VacuumLORVENIAConfigDatabase()
        {
            _logger.LORVENIAInfo( "CleanupDatabasesService.VacuumLORVENIAConfigDatabase started ..." );
            
            try
            {
                lock ( _CleanupDBLockObject )
                {
                    using var db = _DBDCFConfigContextFactory.CreateDbContext();
                    db.Database.ExecuteSqlRaw( "VACUUM;" );
                }
                
                _logger.LORVENIAInfo( "CleanupDatabasesService.VacuumLORVENIAConfigDatabase succeeded." );
            }
            catch ( Exception ex )
            {
                _logger.LORVENIAFatal( "CleanupDatabasesService.VacuumLORVENIAConfigDatabase", ex );
            }
        }

        /// <summary>
        /// Passes GlobalConst limits to the two EventService delete calls inside the shared lock
        /// and logs any exception without rethrowing. The finally resets LastCleanupEventsDbUtc
        /// even on failure, so a failing cleanup is retried only after another full interval, not
        /// on every Execute call.
        /// </summary>
        private void CleanupLORVENIAEventsDataBase()
        {
            if ( _IsCleanupEventsRunning )
            {
                _logger.LORVENIAInfo( "CleanupDatabasesService.CleanupLORVENIAEventsDataBase already running." );
                return;
            }

            _logger.LORVENIADebug( "CleanupDatabasesService.CleanupLORVENIAEventsDataBase started ..." );
            
            try
            {
                lock ( _CleanupDBLockObject )
                {
                    _IsCleanupEventsRunning = true;

                    _EventService.DeleteAll( GlobalConst.MaxAnzahlEreignisse );
                    _EventService.DeleteAllDeleted(GlobalConst.MaxAnzahlGetEreignisse, GlobalConst.DeleteEreignisseOlderThanDaysLimit);
                }
                
                _logger.LORVENIADebug( "CleanupDatabasesService.CleanupLORVENIAEventsDataBase succeeded." );
            }
            catch ( Exception ex )
            {
                _logger.LORVENIAFatal( "CleanupDatabasesService.CleanupLORVENIAEventsDataBase failed.", ex );
            }
            finally
            {
                LastCleanupEventsDbUtc = DateTime.Now;
                _IsCleanupEventsRunning = false;
            }
        }

        #endregion private-Methods
    }
}
