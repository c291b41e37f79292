/*
 * Maps the device-controller configuration tables with Entity Framework Core, applies pending
 * migrations and validates entities before they are written. Startup code calls DataBaseMigrate
 * first; it holds a process-wide lock while the schema is migrated and the journal mode is set.
 * OnModelCreating builds the model that both migrations and queries use. It takes column and key
 * rules from the entity type configuration classes and extra rules from the seed classes.
 * SaveChanges rejects any added or modified entity that fails its data-annotation checks, so
 * nothing invalid reaches the database.
 */
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.DBContext.Configuration.EntityTypeConfigurations;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using Microsoft.EntityFrameworkCore;
using log4net;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Base.Service.DBContext.Configuration.Data;

namespace LORVENIA.Base.Service.DBContext.Configuration
{
    public class DevicecontrollerConfigurationDBContext : DbContext
    {
        /// <summary>
        /// Static and shared by every instance. It writes to the service logger of the entry
        /// assembly.
        /// </summary>
        protected static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Static, so the lock covers every context instance in the process. Two contexts that
        /// migrate at the same time run one after the other, not side by side.
        /// </summary>
        private static readonly object _LockDBMigration = new object();


        public DevicecontrollerConfigurationDBContext(DbContextOptions<DevicecontrollerConfigurationDBContext> options) : base(options)
        {
        }


       

        /// <summary>
        /// Under the EF Core convention, each property name below becomes the table name unless a
        /// configuration class maps it to another one.
        /// </summary>
        public DbSet<DBRegisterDeviceModel> TAB_REGISTERDEVICE { get; set; }

        public DbSet<DBTransponderEinstellungenModel> TAB_TRANSPONDEREINSTELLUNGEN { get; set; }

        public DbSet<DBTransponderKonvertierungenModel> TAB_TRANSPONDERKONVERTIERUNGEN { get; set; }

        public DbSet<DBSystemModel> TAB_SYSTEM { get; set; }

        public DbSet<DBVerschluesselungValnemexCryptModel> TAB_VERSCHLUESSELUNG_PHGCRYPT { get; set; }

        public DbSet<DBDordalixEinstellungenModel> TAB_KFSEINSTELLUNGEN { get; set; }

        public DbSet<DBEinstellungModel> TAB_EINSTELLUNGEN { get; set; }

        public DbSet<DBRebootEinstellungenModel> TAB_REBOOTEINSTELLUNGEN { get; set; }

        public DbSet<DBMobilfunkMccMncModel> TAB_MOBILFUNK_MCCMNC { get; set; }

        public DbSet<DBScheduleModel> TAB_SCHEDULE { get; set; }

        public DbSet<DBPasswortStatusModel> TAB_PASSWORTSTATUS { get; set; }

        public DbSet<DBProfilSignierungModel> TAB_PROFILESIGNIERUNG { get; set; }

        public DbSet<DBFirmwareUpdateModel> TAB_FIRMWAREUPDATE { get; set; }

        public DbSet<DBFirmwareUpdateStateModel> TAB_FIRMWAREUPDATE_STATE { get; set;}

        /// <summary>
        /// Call this before the context is used for reads or writes, so that the schema matches the
        /// model.
        /// </summary>
        public void DataBaseMigrate()
        {
            try
            {
                lock (_LockDBMigration)
                {
                    _logger.LORVENIADebug("DataBaseMigrate '{0}' ...", nameof(DevicecontrollerConfigurationDBContext));

                    Database.Migrate();

                    // Runs after Migrate and inside the same lock, so no second caller starts
                    // migrating before this step is done.
                    Database.EnsureRollbackJournalMode();
                }

                _logger.LORVENIADebug("DataBaseMigrate '{0}' finished", nameof(DevicecontrollerConfigurationDBContext));
            }
            catch (System.Exception ex)
            {
                _logger.LORVENIAFatal("Error while DataBaseMigrate '{0}'", ex, nameof(DevicecontrollerConfigurationDBContext));
                // The fatal entry is logged first, then the same exception is rethrown with its
                // stack intact, so callers still see the failure.
                throw;
            }
        }

        /// <summary>
        /// Some tables are configured by calling Configure on their entity builder directly. The
        /// others go through ApplyConfiguration, which needs each seed class to implement
        /// IEntityTypeConfiguration for its entity.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            var tabRegisterDeviceEntityTypeConfiguration = new TabRegisterDeviceEntityTypeConfiguration();
            tabRegisterDeviceEntityTypeConfiguration.Configure(modelBuilder.Entity<DBRegisterDeviceModel>());

            var tabScheduleEntityTypeConfiguration = new TabScheduleEntityTypeConfiguration();
            tabScheduleEntityTypeConfiguration.Configure(modelBuilder.Entity<DBScheduleModel>());

            var tabPasswortStatusEntityTypeConfiguration = new TabPasswortStatusEntityTypeConfiguration();
            tabPasswortStatusEntityTypeConfiguration.Configure(modelBuilder.Entity<DBPasswortStatusModel>());

            var tabProfilSignierungEntityTypeConfiguration = new TabProfilSignierungEntityTypeConfiguration();
            tabProfilSignierungEntityTypeConfiguration.Configure(modelBuilder.Entity<DBProfilSignierungModel>());

            var tabFirmwareUpdateEntityTypeConfiguration = new TabFirmwareUpdateEntityTypeConfiguration();
            tabFirmwareUpdateEntityTypeConfiguration.Configure(modelBuilder.Entity<DBFirmwareUpdateModel>());

            var tabFirmwareUpdateStateEntityTypeConfiguration = new TabFirmwareUpdateStateEntityTypeConfiguration();
            tabFirmwareUpdateStateEntityTypeConfiguration.Configure(modelBuilder.Entity<DBFirmwareUpdateStateModel>());

            modelBuilder.ApplyConfiguration(new TransponderEinstellungenSeedData());
            modelBuilder.ApplyConfiguration(new TransponderKonvertierungenSeedData());
            modelBuilder.ApplyConfiguration(new VerschluesselungValnemexCryptSeedData());
            modelBuilder.ApplyConfiguration(new EinstellungSeedData());
            modelBuilder.ApplyConfiguration(new DordalixEinstellungenSeedData());
            modelBuilder.ApplyConfiguration(new RebootEinstellungenSeedData());
            modelBuilder.ApplyConfiguration(new MobilfunkMccMncSeedData());
            modelBuilder.ApplyConfiguration(new ScheduleSeedData());
            modelBuilder.ApplyConfiguration(new ProfilSignierungSeedData());
            modelBuilder.ApplyConfiguration(new FirmwareUpdateData());
        }

        /// <summary>
        /// Manuelle Aktualisierung für Letzteänderung und letztesÄnderes Gerät
        /// </summary>
        /// <param name="entityObj"></param>
        public void UpdateLastChangeAndModifier(dynamic entityObj)
        {
            // The object is bound at runtime. If it has no writable LastModifier or LastChange
            // property, a RuntimeBinderException is thrown here instead of a compile error.
            entityObj.LastModifier = "Device";
            // Local server time, not UTC.
            entityObj.LastChange = System.DateTime.Now;
        }


        public override int SaveChanges()
        {
            // Deleted and unchanged entries are skipped, so only rows about to be inserted or
            // updated get validated.
            foreach (var entity in ChangeTracker.Entries().Where(e => e.State == EntityState.Added || e.State == EntityState.Modified).Select(e => e.Entity))
            {
                var validationContext = new ValidationContext(entity);
                // Without validateAllProperties, this checks Required attributes, class-level
                // attributes and IValidatableObject. It throws ValidationException on the first
                // failure, which stops the whole save.
                Validator.ValidateObject(entity, validationContext);
            }

            // Only calls to this parameterless overload go through the check above.
            return base.SaveChanges();
        }
    }

}
