using System;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.DBContext.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;



namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Factory class for the 'devicecontroller configuration' database context.
    /// Handles database migrations and context creation at designtime.
    /// </summary>
    public class DevicecontrollerConfigurationDBContextFactory : DBContextFactoryBase,
        IDevicecontrollerConfigurationDBContextFactory, IDesignTimeDbContextFactory<DevicecontrollerConfigurationDBContext>
    {

        #region Properties

        /// <summary>
        /// Controls whether database migration has been run already.
        /// </summary>
        private static bool _MigrationsApplied;

        /// <summary>
        /// Indicates whether the migrations have been applied.
        /// </summary>
        public static bool IsMigrationApplied => _MigrationsApplied;

        /// <summary>
        /// Static, so it spans all factory instances; set while either DataBaseMigrate overload
        /// runs so a second call throws instead of running alongside. It is a plain flag, not a
        /// lock: two threads can both pass the check before either sets it.
        /// </summary>
        public static bool IsRunningMigration { get; protected set; } = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DevicecontrollerConfigurationDBContextFactory() : base()
        {
            // no code
        }

        /// <summary>
        /// Constructor for injecting dependencies
        /// </summary>
        /// <param name="configuration"></param>
        public DevicecontrollerConfigurationDBContextFactory(IModelConfiguration configuration) : base(configuration)
        {
            // no code
        }

        #endregion

        #region  Methods

        /// <summary>
        /// Creates and initializes a new 'devicecontroller configuration' database context for design time.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public DevicecontrollerConfigurationDBContext CreateDbContext(string[] args)
        {
            // Design-time path: builds the connection string from the database name alone, without
            // the data directory, and skips the migration check, because tooling creates the
            // context before the runtime configuration exists.
            var dbContextOptionsBuilder = new DbContextOptionsBuilder<DevicecontrollerConfigurationDBContext>();
            ConfigureSqliteOptions(dbContextOptionsBuilder, $"Data Source={ModelConfiguration.LORVENIAConfigDatabaseName};Pooling={ModelConfiguration.IsEnabledDbConnectionPooling};");

            return new DevicecontrollerConfigurationDBContext(dbContextOptionsBuilder.Options);
        }

        /// <summary>
        /// Creates and initializes a new 'devicecontroller configuration' database context.
        /// Throws a DatabaseMigrationException if the migrations have not been run yet.
        /// </summary>
        /// <returns>DevicecontrollerConfigurationDBContext</returns>
        /// <exception cref="DatabaseMigrationBusinessLayerException">if migrations have not been run yet.</exception>"
        /// <exception cref="ObjectDisposedException">an exception that occurs if this instance has already been disposed.</exception>
        public DevicecontrollerConfigurationDBContext CreateDbContext()
        {
            // A null or blank connection string is reported as a missing configuration, not as an
            // empty database.
            if (string.IsNullOrWhiteSpace(_Configuration?.LORVENIAConfigDatabaseConnectionString))
                throw new ArgumentNullException(nameof(_Configuration));
            // Check requirements, throw exception otherwise.
            if (!IsMigrationApplied)
                throw new DatabaseMigrationBusinessLayerException($"Database Migration {nameof(DevicecontrollerConfigurationDBContext)} not applied.");

            // Only reached once a migration in this process has set the static flag; each call
            // returns a new context that the caller owns and must dispose.
            return Create(_Configuration.LORVENIAConfigDatabaseConnectionString);
        }

        /// <summary>
        /// Carries out migration for DevicecontrollerConfigurationDBContext.
        /// Needs to be called as early as possible, before ANY other DbContext is created,
        /// as the PRAGMA table creation logic will close all existing connections to the database.
        /// </summary>
        public void DataBaseMigrate()
        {
            // Validated before the busy flag is set, so a configuration error never leaves
            // IsRunningMigration stuck at true.
            if (string.IsNullOrWhiteSpace(_Configuration?.LORVENIAConfigDatabaseConnectionString))
                throw new ArgumentNullException(nameof(_Configuration));

            // Rejects re-entry, for example FactoryReset calling in while a migration is already
            // running.
            if (IsRunningMigration == true)
                throw new InvalidOperationException("DataBaseMigrate already in progress");

            try
            {
                IsRunningMigration = true;
                
                _logger.LORVENIADebug("DataBaseMigrate '{0}' ...", ModelConfiguration.LORVENIAConfigDatabaseName);

                // Check & Create Database directory
                CheckAndCreateDatabaseDir(_Configuration.DataDirPath);

                // apply database migrations
                using(var context = Create(_Configuration.LORVENIAConfigDatabaseConnectionString))
                {
                    // The context is disposed right after migrating so its connection does not
                    // stay open while later contexts are created.
                    context.DataBaseMigrate();
                }

                // Set only after the migration completed; any exception resets it below, so
                // CreateDbContext keeps refusing until a migration succeeds.
                _MigrationsApplied = true;

                _logger.LORVENIADebug("DataBaseMigrate '{0}' finished", ModelConfiguration.LORVENIAConfigDatabaseName);
            }
            catch
            {
                _MigrationsApplied = false;
                throw;
            }
            finally 
            {
                // Cleared in finally so a failed migration can be retried.
                IsRunningMigration = false;
            }
        }

        /// <summary>
        /// Migrates an arbitrary database file at the given path. Unlike the parameterless overload
        /// it neither creates the directory nor touches the applied flag, so it does not make
        /// CreateDbContext usable.
        /// </summary>
        public void DataBaseMigrate(string databaseFilePath)
        {
            if (string.IsNullOrWhiteSpace(databaseFilePath))
                throw new ArgumentNullException(nameof(databaseFilePath));

            if (IsRunningMigration == true)
                throw new InvalidOperationException("DataBaseMigrate already in progress");

            try
            {
                IsRunningMigration = true;

                _logger.LORVENIADebug("DataBaseMigrate '{0}' ...", databaseFilePath);

                // apply database migrations
                using (var context = Create($"Data Source={databaseFilePath};Pooling={ModelConfiguration.IsEnabledDbConnectionPooling};"))
                {
                    context.DataBaseMigrate();
                }

                _logger.LORVENIADebug("DataBaseMigrate '{0}' finished", databaseFilePath);
            }
            finally
            {
                IsRunningMigration = false;
            }
        }

        /// <summary>
        /// Carries out Factory Reset for DevicecontrollerConfigurationDBContext.
        /// All entries and table structure will be removed.
        /// </summary>
        public bool FactoryReset()
        {
            // Order matters: delete the file, clear the flag, then migrate, so a new empty schema
            // is built and contexts stay blocked if the rebuild fails.
            try
            {
                // Delete old database file if it exists
                var databaseFilePath = System.IO.Path.Combine(_Configuration.DataDirPath, ModelConfiguration.LORVENIAConfigDatabaseName);
                if (System.IO.File.Exists(databaseFilePath))
                {
                    // Throws if the file is still held open, for example by a pooled connection;
                    // the catch turns that into false and the flag is left unchanged.
                    System.IO.File.Delete(databaseFilePath);
                }

                // Reset database migration applied flag
                _MigrationsApplied = false;

                // Apply database migrations
                DataBaseMigrate();

                return true;
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error while factory reset " + ModelConfiguration.LORVENIAConfigDatabaseName, ex);
                // Failures are logged and returned as false rather than thrown.
                return false;
            }
        }

        /// <summary>
        /// Builds a new DevicecontrollerConfigurationDBContext.
        /// </summary>
        /// <param name="connString">sqlite connection string</param>
        /// <returns>DevicecontrollerConfigurationDBContext</returns>
        private static DevicecontrollerConfigurationDBContext Create(string connString)
        {
            var optionsBuilder = new DbContextOptionsBuilder<DevicecontrollerConfigurationDBContext>();
            ConfigureSqliteOptions(optionsBuilder, connString);

            return new DevicecontrollerConfigurationDBContext(optionsBuilder.Options);
        }

        #endregion
    }
}
