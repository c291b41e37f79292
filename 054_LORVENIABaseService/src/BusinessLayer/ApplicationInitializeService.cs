/*
 * Runs the one-time startup sequence of the service. It checks the databases, migrates the events
 * database and then the configuration database, and finally configures the log file reader, e-mail
 * and error reporting services from configuration sections. Each collaborator is resolved from the
 * Unity container when its step runs, not in the constructor. The database steps log their
 * failures as fatal and let startup go on, while a failure in the service setup is rethrown out of
 * Initialize. Both migration steps share one shape: console and trace markers on entry and exit, a
 * null guard on the resolved factory, and a boolean result.
 */
using System;
using System.Reflection;
using log4net;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using Microsoft.ApplicationInsights;
using Microsoft.Extensions.Configuration;
using Unity;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance;

namespace LORVENIA.Base.Service.Businesslayer
{
    /// <summary>
    /// Startup and initialize device controller
    /// </summary>
    public class ApplicationInitializeService : IApplicationInitializeService
    {
        #region members
        /// <summary>
        /// One static logger shared by every instance, taken from the entry assembly's log4net
        /// repository under the service logger name.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IUnityContainer _container;
        private readonly IConfiguration _configuration;
        private readonly TelemetryClient _telemetry;
        #endregion members

        #region ctor
        /// <summary>
        /// ApplicationInitializeService
        /// </summary>
        /// <param name="container"></param>
        public ApplicationInitializeService(IUnityContainer container, IConfiguration configuration,
            TelemetryClient telemetry)
        {
            // Only the container is required; configuration and telemetry are stored as passed,
            // and SetupServices reads both.
            this._container = container ?? throw new ArgumentNullException(nameof(container));
            this._configuration = configuration;
            this._telemetry = telemetry;
        }
        #endregion ctor

        #region methods
        /// <summary>
        /// The order matters: the databases are checked and both migrations have run before any
        /// service is configured.
        /// </summary>
        public void Initialize()
        {
            CheckDatabases();
            MigrateDatabaseEvents();
            MigrateDatabaseConfiguration();
            SetupServices();
        }

        private void CheckDatabases()
        {
            try
            {
                // A null handler skips the check without logging; any exception from resolving or
                // checking is logged as fatal and swallowed, so startup continues to the
                // migrations.
                var databaseMaintenanceCheckHandler = _container.Resolve<IDatabaseMaintenanceCheckHandler>();
                if (databaseMaintenanceCheckHandler == null)
                {
                    return;
                }

                databaseMaintenanceCheckHandler.CheckDatabases();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("CheckDatabases", ex);
            }
        }

        private void SetupServices()
        {
            Console.WriteLine("ApplicationInitialize.SetupServices ...");
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ApplicationInitializeService), nameof(SetupServices));
            try
            {
                // Each service is resolved and given its own configuration section; if one Setup
                // throws, the services after it are not set up and the exception leaves
                // Initialize.
                var logfileInfoReaderService = _container.Resolve<ILogfileInfoReaderService>();
                var logFileReaderConfig = _configuration.GetSection("LogFileReaderConfiguration");
                logfileInfoReaderService.Setup(logFileReaderConfig);

                // Email Service
                var emailService = _container.Resolve<RENBETIX.Mail.Service.Interfaces.IEmailService>();
                var smtpSettings = _configuration.GetSection("SmtpSettings");
                emailService.Setup(smtpSettings);

                // ErrorReporting Service
                var errorReportingService = _container.Resolve<IErrorReportingService>();
                // Error reporting receives the whole configuration rather than one section, plus
                // the telemetry client, which the constructor stores without a null check.
                errorReportingService.Setup(_configuration, _telemetry);
            }
            catch (Exception ex)
            {
                Console.WriteLine("ApplicationInitialize.SetupServices FAILED: " + ex.ToString());
                _logger.LORVENIAFatal("SetupServices", ex);
                // Rethrowing after logging makes a setup failure end startup, unlike the database
                // steps; the finally block still writes the leave markers first.
                throw;
            }
            finally
            {
                Console.WriteLine("ApplicationInitialize.SetupServices finished");
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ApplicationInitializeService), nameof(SetupServices));
            }
        }

        private bool MigrateDatabaseEvents()
        {
            Console.WriteLine("ApplicationInitialize.MigrateDatabaseEvents ...");
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ApplicationInitializeService), nameof(MigrateDatabaseEvents));
            // Stays false unless the migration call returns without throwing; the null-factory
            // path and the exception path both report false.
            bool retValue = false;
            try
            {
                var eventsDBContextFactory = _container.Resolve<IDevicecontrollerEventsDBContextFactory>();
                if (eventsDBContextFactory == null)
                {
                    // The null argument fills the exception slot of LORVENIAError; the database name
                    // and the factory name follow as format arguments.
                    _logger.LORVENIAError("MigrateDatabase '{0}' not executed. {1} null", null,
                        ModelConfiguration.EreignisDatabaseName, nameof(eventsDBContextFactory));
                    return false;
                }
                _logger.LORVENIAInfo("MigrateDatabase '{0}' ...", ModelConfiguration.EreignisDatabaseName);
                // An exception here skips the success log and leaves the result false.
                eventsDBContextFactory.DataBaseMigrate();
                _logger.LORVENIAInfo("MigrateDatabase '{0}' success", ModelConfiguration.EreignisDatabaseName);
                retValue = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ApplicationInitialize.MigrateDatabaseEvents FAILED: " + ex.ToString());
                _logger.LORVENIAFatal("MigrateDatabase '{0}'", ex, ModelConfiguration.EreignisDatabaseName);
            }
            finally
            {
                Console.WriteLine("ApplicationInitialize.MigrateDatabaseEvents finished");
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ApplicationInitializeService), nameof(MigrateDatabaseEvents));
            }

            return retValue;
        }
        private bool MigrateDatabaseConfiguration()
        {
            Console.WriteLine("ApplicationInitialize.MigrateDatabaseConfiguration ...");
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(ApplicationInitializeService), nameof(MigrateDatabaseConfiguration));
            // Same pattern as MigrateDatabaseEvents, applied to the configuration database factory
            // and its database name.
            bool retValue = false;
            try
            {
                var configurationDBContextFactory = _container.Resolve<IDevicecontrollerConfigurationDBContextFactory>();
                if (configurationDBContextFactory == null)
                {
                    // The null argument takes the exception slot, as in the events migration, and
                    // the early return still runs the finally block's leave markers.
                    _logger.LORVENIAError("MigrateDatabase '{0}' not executed. {1} null", null,
                        ModelConfiguration.LORVENIAConfigDatabaseName, nameof(configurationDBContextFactory));
                    return false;
                }
                _logger.LORVENIAInfo("MigrateDatabase '{0}' ...", ModelConfiguration.LORVENIAConfigDatabaseName);
                configurationDBContextFactory.DataBaseMigrate();
                _logger.LORVENIAInfo("MigrateDatabase '{0}' success", ModelConfiguration.LORVENIAConfigDatabaseName);
                retValue = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ApplicationInitialize.MigrateDatabaseConfiguration FAILED: " + ex.ToString());
                _logger.LORVENIAFatal("MigrateDatabase '{0}'", ex, ModelConfiguration.LORVENIAConfigDatabaseName);
            }
            finally
            {
                Console.WriteLine("ApplicationInitialize.MigrateDatabaseConfiguration finished");
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(ApplicationInitializeService), nameof(MigrateDatabaseConfiguration));
            }

            return retValue;
        }
        #endregion methods
    }
}
