/*
 * Entity Framework Core context for three device event tables, each mapped by its own
 * configuration class when the model is built. DataBaseMigrate applies pending migrations and then
 * calls a journal-mode extension on the same database, all under one lock. SaveChanges validates
 * every added or modified entity with data annotations before anything is written.
 */
using LORVENIA.Base.Service.EntityTypeConfigurations;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Base.Service.Extensions;
using log4net;
using Microsoft.EntityFrameworkCore;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using LORVENIA.Base.Service.Globals;

namespace LORVENIA.Base.Service.DBContext.Events;

public class DevicecontrollerEventsDBContext : DbContext
{
    #region Constructor
    public DevicecontrollerEventsDBContext(DbContextOptions<DevicecontrollerEventsDBContext> options) : base(options) { }
    #endregion

    #region Methods

    #region DbSet
    public DbSet<EventBuchungEntity> TAB_EVENTS_BUCHUNG { get; set; }
    public DbSet<EventTCEreignisEntity> TAB_EVENTS_TCEREIGNIS { get; set; }
    public DbSet<EventEnrollFingerEntity> TAB_EVENTS_ENROLLFINGER { get; set; }

    #endregion

    #region OnModelCreating
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        new EventBuchungEntityTypeConfiguration().Configure(modelBuilder.Entity<EventBuchungEntity>());
        new EventTCEreignisEntityTypeConfiguration().Configure(modelBuilder.Entity<EventTCEreignisEntity>());
        new EventEnrollFingerEntityTypeConfiguration().Configure(modelBuilder.Entity<EventEnrollFingerEntity>());
    }
    #endregion

    #region DataBaseMigrate
    /// <summary>
    /// Static, so all instances in the process share it and concurrent migrations run one at a
    /// time.
    /// </summary>
    private static readonly object _LockDBMigration = new object();

    protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);



    public void DataBaseMigrate()
    {
        try
        {
            lock (_LockDBMigration)
            {
                _logger.LORVENIADebug("DataBaseMigrate '{0}' ...", nameof(DevicecontrollerEventsDBContext));
                Database.Migrate();
                Database.EnsureRollbackJournalMode();
            }
            // Logged outside the lock, so the lock is not held for this message.
            _logger.LORVENIADebug("DataBaseMigrate '{0}' finished", nameof(DevicecontrollerEventsDBContext));
        }
        catch (Exception err)
        {
            _logger.LORVENIAFatal("Error while DataBaseMigrate '{0}'", err,nameof(DevicecontrollerEventsDBContext));
            // Rethrows after logging, so the caller still sees the migration failure.
            throw;
        }
    }
    #endregion

    #region ChangeTrackerEntries
    /// <summary>
    /// Bound at run time: an object without LastModifier or LastChange throws when this runs, not
    /// at compile time.
    /// </summary>
    public void UpdateLastChangeAndModifier(dynamic entityObj)
    {
        entityObj.LastModifier = "Device";
        entityObj.LastChange = DateTime.Now;
    }
    public override int SaveChanges()
    {
        // Only Added and Modified entries are checked; Deleted and Unchanged entries skip
        // validation.
        foreach(var entity in ChangeTracker.Entries().Where(e => e.State == EntityState.Added || e.State == EntityState.Modified).Select(e => e.Entity))
        {
            var validationContext = new System.ComponentModel.DataAnnotations.ValidationContext(entity);
            // Without validateAllProperties set to true, only Required property attributes are
            // checked, along with class-level rules; the first failure throws and base.SaveChanges
            // never runs.
            System.ComponentModel.DataAnnotations.Validator.ValidateObject(entity, validationContext);
        }

        return base.SaveChanges();
    }
    #endregion

    #endregion
}
