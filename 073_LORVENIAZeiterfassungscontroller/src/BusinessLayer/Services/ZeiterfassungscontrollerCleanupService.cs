/*
 * Runs the SQL VACUUM command on the configuration database through a fresh EF Core context.
 * CleanupAllDatabases is the only entry point that reaches the vacuum, and Execute does nothing. A
 * flag and a lock object guard the work: a caller that sees the flag set logs and returns at once,
 * and the lock keeps two vacuums from running at the same time. Failures are logged as fatal and
 * not rethrown, and the flag is cleared in finally.
 */
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using log4net;
using Microsoft.EntityFrameworkCore;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    /// <summary>
    /// Database cleanup service for ZTConfiguration.
    /// </summary>
    public class ZeiterfassungscontrollerCleanupService : IZeiterfassungscontrollerCleanupService, ICleanupDeviceService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        /// <summary>
        /// Guards only the vacuum; it is held for the whole command and released before the success
        /// log.
        /// </summary>
        private readonly object _CleanupDBLockObject = new object();
        private readonly IZeiterfassungscontrollerDBContextFactory _ZTDBConfigurationContextFactory;
        /// <summary>
        /// Read before the lock is taken, so a caller that checks it before the running caller sets
        /// it waits at the lock and then vacuums again.
        /// </summary>
        private bool _IsCleanupRunning;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ZeiterfassungscontrollerCleanupService(IZeiterfassungscontrollerDBContextFactory zeiterfassungscontrollerDBContextFactory)
        {
            _ZTDBConfigurationContextFactory = zeiterfassungscontrollerDBContextFactory ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerDBContextFactory));
            _IsCleanupRunning = false;
        }

        #region IZeiterfassungscontrollerCleanupService

        /// <inheritdoc/>
        public void CleanupAllDatabases()
        {
            VacuumZTConfigurationDatabase();
        }

        /// <summary>
        /// Implementation of IRegisterInstance.
        /// </summary>
        public void Execute()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Locks and vacuums the ZTConfiguration database.
        /// </summary>
        private void VacuumZTConfigurationDatabase()
        {
            if (_IsCleanupRunning)
            {
                _logger.LORVENIAInfo($"{nameof(ZeiterfassungscontrollerCleanupService)}.{nameof(VacuumZTConfigurationDatabase)} already running.");
                return;
            }

            _logger.LORVENIAInfo($"{nameof(ZeiterfassungscontrollerCleanupService)}.{nameof(VacuumZTConfigurationDatabase)} started ...");

            try
            {
                lock (_CleanupDBLockObject)
                {
                    _IsCleanupRunning = true;
                    using var dbContext = _ZTDBConfigurationContextFactory.CreateDbContext();
                    // VACUUM is sent as raw SQL through the database facade; it changes no
                    // entities, so no SaveChanges is needed.
                    dbContext.Database.ExecuteSqlRaw("VACUUM;");
                }

                _logger.LORVENIAInfo($"{nameof(ZeiterfassungscontrollerCleanupService)}.{nameof(VacuumZTConfigurationDatabase)} succeeded.");
            }
            catch (Exception? ex)
            {
                _logger.LORVENIAFatal($"{nameof(ZeiterfassungscontrollerCleanupService)}.{nameof(VacuumZTConfigurationDatabase)}", ex);
            }
            finally
            {
                // Cleared even after a failure, so a failed vacuum does not block later cleanup
                // calls.
                _IsCleanupRunning = false;
            }

        }

        #endregion
    }
}
