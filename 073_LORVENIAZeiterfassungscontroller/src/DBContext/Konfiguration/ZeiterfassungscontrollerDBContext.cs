/*
 * Defines the Entity Framework Core context for the time-tracking controller's configuration
 * database, exposing one table set per model. DataBaseMigrate applies pending migrations and then
 * the journal-mode step, logging any failure before rethrowing it. SaveChanges checks
 * data-annotation rules on added and modified entities before writing them. OnModelCreating adds
 * indexes, a case-insensitive column and a unique key, and applies the separate configuration and
 * seed-data classes.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.Data;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.EntityTypeConfigurations;
using log4net;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration
{
    public class ZeiterfassungscontrollerDBContext : DbContext
    {
        /// <summary>
        /// Static, so every context instance shares one logger bound to the entry assembly.
        /// </summary>
        protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        public ZeiterfassungscontrollerDBContext(DbContextOptions<ZeiterfassungscontrollerDBContext> options) : base(options)
        {
        }

        public void DataBaseMigrate()
        {
            try
            {
                Database.Migrate();
                // Runs only after Migrate succeeds, so the journal-mode step acts on the migrated
                // database.
                Database.EnsureRollbackJournalMode();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Error while Creating and Migrating ZTDB", ex);
                // Callers receive a plain Exception carrying the original message and the
                // original's inner exception, not the caught exception itself.
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public DbSet<DBMitarbeiterModel> TAB_MITARBEITER { get; set; } = null!;

        public DbSet<DBIdentmediumModel> TAB_IDENTMEDIUM { get; set; } = null!;

        public DbSet<DBMessageModel> TAB_MESSAGES { get; set; } = null!;

        public DbSet<DBLastEventModel> TAB_LASTEVENTS { get; set; } = null!;

        public DbSet<DBBuchungAktionModel> TAB_BUCHUNGAKTIONEN { get; set; } = null!;

        public DbSet<DBBuchungValueModel> TAB_BUCHUNGVALUES { get; set; } = null!;

        public DbSet<DBAutomatikmodusModel> TAB_AUTOMATIKMODUS { get; set; } = null!;

        public DbSet<DBBuchungslogikFolgeaktionModel> TAB_BUCHUNGSLOGIK_FOLGEAKTIONEN { get; set; } = null!;

        public DbSet<DBBuchungLookupValueModel> TAB_BUCHUNGLOOKUPVALUES { get; set; } = null!;

        public DbSet<DBHardwareParameterModel> TAB_HARDWAREPARAMETER { get; set; } = null!;

        public DbSet<DBUserInterfaceStyleParameterModel> TAB_USERINTERFACEPARAMETER { get; set; } = null!;

        public DbSet<DBZEParameterModel> TAB_ZEPARAMETER { get; set; } = null!;

        /// <summary>
        /// The call is bound at runtime, so any object with a settable LastChange works; others
        /// throw RuntimeBinderException. DateTime.Now gives local time.
        /// </summary>
        public void UpdateLastChangeAndModifier(dynamic entityObj)
        {
            entityObj.LastChange = DateTime.Now;
        }

        public override int SaveChanges()
        {
            // The query is deferred and is evaluated when the loop below enumerates it.
            var entities = from e in ChangeTracker.Entries()
                           where e.State == EntityState.Added
                               || e.State == EntityState.Modified
                           select e.Entity;
            foreach (var entity in entities)
            {
                var validationContext = new ValidationContext(entity);
                // Without validateAllProperties, only [Required] properties and type-level rules
                // are checked. The first invalid entity throws ValidationException, so nothing is
                // saved.
                Validator.ValidateObject(entity, validationContext);
            }

            return base.SaveChanges();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {    
            modelBuilder.Entity<DBIdentmediumModel>()
                .HasIndex(m => m.RefIdMitarbeiter)
                .HasDatabaseName(@"IX_TAB_IDENTMEDIUM_REFIDMITARBEITER");      
            
            modelBuilder.Entity<DBMessageModel>()
                .HasIndex(m => m.RefIdMitarbeiter)
                .HasDatabaseName(@"IX_TAB_MESSAGES_REFIDMITARBEITER");

            // Under SQLite's NOCASE collation, tokens that differ only in ASCII letter case
            // compare as equal.
            modelBuilder.Entity<DBLastEventModel>()
                .Property(t => t.IdentityToken)
                .HasColumnType(@"TEXT COLLATE NOCASE");

            // Combined with the NOCASE column, this unique key rejects "AB12" and "ab12" with the
            // same token type as duplicates.
            modelBuilder.Entity<DBLastEventModel>()
                .HasIndex(e => new { e.IdentityToken, e.IdentityTokenType })
                .HasDatabaseName(@"UQ_TAB_LASTEVENTS_IDENTITYTOKEN_IDENTITYTOKENTYPE")
                .IsUnique();

            new TabHardwareParameterEntityTypeConfiguration().Configure(modelBuilder.Entity<DBHardwareParameterModel>());
            // The seed-data classes are applied as entity type configurations, so their rows
            // become part of the model that migrations use.
            modelBuilder.ApplyConfiguration(new HardwareParameterSeedData());

            new TabUserInterfaceParameterEntityTypeConfiguration().Configure(modelBuilder.Entity<DBUserInterfaceStyleParameterModel>());
            modelBuilder.ApplyConfiguration(new UserInterfaceStyleParameterSeedData());

            modelBuilder.ApplyConfiguration(new BuchungAktionSeedData());
            modelBuilder.ApplyConfiguration(new BuchungslogikFolgeaktionSeedData());

            new TabZEParameterEntityTypeConfiguration().Configure(modelBuilder.Entity<DBZEParameterModel>());
        }
    }
}
