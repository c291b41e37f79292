using System;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.BusinessLayer.Interfaces;

using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.DBContext.Events;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Factory class for the 'devicecontroller events' database context.
    /// Handles database migrations and context creation at designtime.
    /// </summary>
    public class DevicecontrollerEventsDBContextFactory : DBContextFactoryBase,
        IDevicecontrollerEventsDBContextFactory, IDesignTimeDbContextFactory<DevicecontrollerEventsDBContext>
    {
        
        #region Properties

        /// <summary>
        /// Controls whether database migration has been run already.
        /// </summary>
        private static bool _MigrationsApplied = false;

        /// <summary>
        /// Indicates whether the migrations have been applied.
        /// </summary>
        public static bool IsMigrationApplied => _MigrationsApplied;

        #endregion

        /// <summary>
        /// Unlike the configuration factory, migrations here are serialised with a lock, so a
        /// second caller waits and then migrates again instead of throwing.
        /// </summary>
        private static readonly object _MigrationLock = new object();

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DevicecontrollerEventsDBContextFactory() : base()
        {
            // no code
        }

        /// <summary>
        /// Constructor for injecting dependencies
        /// </summary>
        /// <param name="configuration"></param>
        public DevicecontrollerEventsDBContextFactory(IModelConfiguration configuration) : base(configuration)
        {
            // no code
        }
        #endregion


        #region Functions

        /// <summary>
        /// Creates and initializes a new 'devicecontroller events' database context.
        /// Throws a DatabaseMigrationException if the migrations have not been run yet.
        /// </summary>
        /// <returns>DevicecontrollerEventsDBContext</returns>
        /// <exception cref="DatabaseMigrationBusinessLayerException">thrown if migrations have not been run yet.</exception>"
        /// <exception cref="ObjectDisposedException">an exception that occurs if this instance has already been disposed.</exception>
        public DevicecontrollerEventsDBContext CreateDbContext()
        {
            // Both runtime creators need the configured connection string and a migration already
            // applied in this process, since the flag is static.
            if (string.IsNullOrWhiteSpace(_Configuration?.EreignisDatabaseConnectionString))
                throw new ArgumentNullException(nameof(_Configuration));

            // Check requirements, throw exception otherwise.
            if (!IsMigrationApplied)
                throw new DatabaseMigrationBusinessLayerException($"Database Migration {nameof(DevicecontrollerEventsDBContext)} not applied.");

            return Create(_Configuration.EreignisDatabaseConnectionString);
        }

        
        /// <summary>
        /// Creates and initializes a new readonly 'devicecontroller events' database context.
        /// AutoDetectChangesEnabled must be disabled
        /// Throws a DatabaseMigrationException if the migrations have not been run yet.
        /// </summary>
        /// <returns>DevicecontrollerEventsDBContext</returns>
        /// <exception cref="DatabaseMigrationBusinessLayerException">thrown if migrations have not been run yet.</exception>"
        /// <exception cref="ObjectDisposedException">an exception that occurs if this instance has already been disposed.</exception>
        public DevicecontrollerEventsDBContext CreateReadonlyDbContext()
        {
            if (string.IsNullOrWhiteSpace(_Configuration?.EreignisDatabaseConnectionString))
                throw new ArgumentNullException(nameof(_Configuration));

            // Check requirements, throw exception otherwise.
            if (!IsMigrationApplied)
                throw new DatabaseMigrationBusinessLayerException($"Database Migration {nameof(DevicecontrollerEventsDBContext)} not applied.");

            // The readonly context still allows SaveChanges; turning off automatic change
            // detection only lowers tracking cost for queries, and changes made to entities are
            // not picked up.
            var dbContext = Create(_Configuration.EreignisDatabaseConnectionString);

            dbContext.ChangeTracker.AutoDetectChangesEnabled = false;
            return dbContext;
        }

        /// <summary>
        /// Creates and initializes a new 'devicecontroller events' database context for design time.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public DevicecontrollerEventsDBContext CreateDbContext(string[] args)
        {
            // Design-time path: uses only the database name, with no data directory and no
            // migration check.
            return Create($"Data Source={ModelConfiguration.EreignisDatabaseName};Pooling={ModelConfiguration.IsEnabledDbConnectionPooling};");
        }

        /// <summary>
        /// Carries out migration for DevicecontrollerEventsDBContext.
        /// Needs to be called as early as possible, before ANY other DbContext is created,
        /// as the PRAGMA table creation logic will close all existing connections to the database.
        /// </summary>
        public void DataBaseMigrate()
        {
            // Checked outside the lock so that a bad configuration fails fast without waiting.
            if (string.IsNullOrWhiteSpace(_Configuration?.EreignisDatabaseConnectionString))
                throw new ArgumentNullException(nameof(_Configuration));

            lock(_MigrationLock)
            {
                try
                {
                    // Check & Create Database directory
                    CheckAndCreateDatabaseDir(_Configuration.DataDirPath);

                    // apply database migrations
                    using(var context = Create(_Configuration.EreignisDatabaseConnectionString))
                    {
                        // Disposed right after migrating so no open connection stays behind.
                        context.DataBaseMigrate();
                    }

                    // Written inside the lock; a failure resets it to false before rethrowing.
                    _MigrationsApplied = true;
                }
                catch
                {
                    _MigrationsApplied = false;
                    throw;
                }
            }
        }

        /// <summary>
        /// Carries out Factory Reset for DevicecontrollerEventsDBContext.
        /// All entries and table structure will be removed.
        /// </summary>
        public bool FactoryReset()
        {
            // Delete, clear the flag, then migrate: a failed rebuild leaves contexts blocked.
            // Errors are logged and returned as false.
            try
            {
                // Delete old database file if it exists
                var databaseFilePath = System.IO.Path.Combine(_Configuration.DataDirPath, ModelConfiguration.EreignisDatabaseName);
                if (System.IO.File.Exists(databaseFilePath))
                {
                    // Fails while another connection holds the file; the catch reports that as
                    // false.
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
                _logger.LORVENIAError("Error while factory reset " + ModelConfiguration.EreignisDatabaseName, ex);
                // Exceptions are not passed on; callers must check the returned bool.
                return false;
            }
        }

        /// <summary>
        /// Creates <see cref="DevicecontrollerEventsDBContext"/> for the specified connection string.
        /// </summary>
        /// <param name="connString"></param>
        /// <returns></returns>
        private static DevicecontrollerEventsDBContext Create(string connString)
        {
            var optionsBuilder = new DbContextOptionsBuilder<DevicecontrollerEventsDBContext>();
            ConfigureSqliteOptions(optionsBuilder, connString);

            return new DevicecontrollerEventsDBContext(optionsBuilder.Options);
        }
        #endregion
    }
}
