/*
 * Entity Framework Core context for a SQLite configuration database. It exposes the configuration
 * tables as DbSets, builds the model from constraints and seed data, and checks data annotations
 * on added or modified entities before saving. DataBaseMigrate is the startup entry point: it
 * applies pending migrations, sets the rollback journal mode, then moves a leftover RSA key row
 * from a temporary table to the base service through a helper resolved from the Unity container.
 * TableExists and DropTable run raw SQL on the context's own SqliteConnection, which the copy step
 * opens and closes around each use.
 */
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Unity;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.Data;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;

namespace LORVENIA.Tuercontroller.Service.DBContext.Configuration;

public class TuercontrollerConfigurationDBContext : DbContext
{
  #region Attributes

  /// <summary>
  /// Static, so every context instance logs through one logger, looked up by the entry assembly and
  /// the service logger name.
  /// </summary>
  protected static readonly ILog _logger = LogManager.GetLogger(
    Assembly.GetEntryAssembly(),
    GlobalConst.LoggerNameService);

  #endregion Attributes

  #region Constructors

  public TuercontrollerConfigurationDBContext(DbContextOptions<TuercontrollerConfigurationDBContext> options)
    : base(options)
  {
  }

  #endregion Constructors

  #region DBModels

  // TABLES

  public DbSet<DBEingangModel> TAB_EINGANG { get; set; }
  public DbSet<DBEingangDefinitionModel> TAB_EINGANGDEFINITION { get; set; }
  public DbSet<DBEingangGeraeteDefinitionModel> TAB_EINGANGGERAETEDEFINITION { get; set; }
  public DbSet<DBEingangParameterModel> TAB_EINGANGPARAMETER { get; set; }
  public DbSet<DBEingangParameterDefinitionModel> TAB_EINGANGPARAMETERDEFINITION { get; set; }
  public DbSet<DBEingangPortaktionModel> TAB_EINGANGPORTAKTION { get; set; }
  public DbSet<DBEingangPortaktionDefinitionModel> TAB_EINGANGPORTAKTIONDEFINITION { get; set; }
  public DbSet<DBGeraetModel> TAB_GERAET { get; set; }
  public DbSet<DBGeraeteDefinitionModel> TAB_GERAETEDEFINITION { get; set; }
  public DbSet<DBHardwareDefinitionModel> TAB_HARDWAREDEFINITION { get; set; }
  public DbSet<DBModulPortaktionDefinitionModel> TAB_MODULPORTAKTIONDEFINITION { get; set; }
  public DbSet<DBModulPortDefinitionModel> TAB_MODULPORTDEFINITION { get; set; }
  public DbSet<DBParameterDefinitionModel> TAB_PARAMETERDEFINITION { get; set; }
  public DbSet<DBPortaktionDefinitionModel> TAB_PORTAKTIONDEFINITION { get; set; }

  public DbSet<DBPortaktionsetDefinitionEingangPortaktionDefinitionModel>
    TAB_PORTAKTIONSETDEFINITION_EINGANGPORTAKTIONDEFINITION { get; set; }

  public DbSet<DBPortaktionsetDefinitionModel> TAB_PORTAKTIONSETDEFINITION { get; set; }
  public DbSet<DBProfilTuercontrollerModel> TAB_PROFIL_TUERCONTROLLER { get; set; }

  #endregion DBModels

  #region BMLDBModels

  [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1600:Elements should be documented", Justification =
    "Reviewed. Suppression is OK here.")]
  public DbSet<DBBMLPersonModel> TAB_GALSALIX_PERSON { get; set; }

  [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1600:Elements should be documented", Justification =
    "Reviewed. Suppression is OK here.")]
  public DbSet<DBBMLPersonEingangModel> TAB_GALSALIX_PERSON_EINGANG { get; set; }

  #endregion BMLDBModels

  #region Methods

  public void DataBaseMigrate()
  {
    try
    {
      // Migrate applies every pending migration in order and creates the database if it is
      // missing.
      Database.Migrate();
      Database.EnsureRollbackJournalMode();
      // The RSA copy catches and logs its own failures, so only errors from migrating or setting
      // the journal mode reach the catch below and are rethrown.
      CopyRsaSettingsFromTuercontrollerToBaseService();
    }
    catch (Exception ex)
    {
      _logger.LORVENIAFatal("Error while Migrating ConfigDB", ex);
      // The new exception takes the inner exception of the caught one, not the caught exception
      // itself.
      throw new Exception(ex.Message, ex.InnerException);
    }
  }

  #endregion Methods

  #region DB-Configuration

  protected override void
    OnModelCreating(
      ModelBuilder modelBuilder) //Beim ModelBuilder müssen die Tabellennamen direkt als String übergeben werden!
  {
    // Alle DB-Constrains überschreiben, da EF diese vergisst oder umbenennt
    TuercontrollerConfigurationDBConstraints.CompleteDBConstraints(modelBuilder);

    #region Apply Seeds

    modelBuilder.ApplyConfiguration(new HardwareDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new GeraeteDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new ModulPortDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new EingangDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new PortaktionDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new EingangPortaktionDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new PortaktionsetDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new PortaktionsetPortaktionDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new ModulPortaktionDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new ParameterDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new EingangParameterDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new EingangGeraeteDefinitionSeedData());
    modelBuilder.ApplyConfiguration(new ProfilTuercontrollerSeedData());

    #endregion Apply Seeds
  }

  public void UpdateLastChangeAndModifier(object entityObj)
  {
    // Binding is resolved at run time, so an entity without writable LastModifier and LastChange
    // members throws a RuntimeBinderException when these lines run.
    dynamic entity = entityObj;
    entity.LastModifier = "Device";
    entity.LastChange = DateTime.Now;
  }

  public override int SaveChanges()
  {
    // Deleted and unchanged entries are skipped, so only rows about to be inserted or updated are
    // validated.
    var entities = from e in ChangeTracker.Entries()
      where e.State == EntityState.Added || e.State == EntityState.Modified
      select e.Entity;

    foreach (var entity in entities)
    {
      var validationContext = new ValidationContext(entity);
      // With validateAllProperties left at false, property checks are limited to [Required]. The
      // first failure throws ValidationException, so base.SaveChanges never runs and nothing is
      // written.
      Validator.ValidateObject(entity, validationContext);
    }

    return base.SaveChanges();
  }

  private void CopyRsaSettingsFromTuercontrollerToBaseService()
  {
    try
    {
      string databaseDirectoryPath = null;
      // Defaults used if the temp row gives no values: no key and IsRsaKeyUsed false. The fixed Id
      // is the same on every run.
      var keyRsaModel = new KeyRsaModel
      {
        Id = Guid.Parse("00000000-0000-0000-CCCC-000000000001"),
        IsRsaKeyUsed = false,
        LastChange = DateTime.Now,
        LastModifier = "Migration"
      };

      // The cast assumes the context runs on the SQLite provider; any other connection type throws
      // InvalidCastException, which the outer catch logs.
      using (var connection = (SqliteConnection)Database.GetDbConnection())
      {
        connection.Open();
        try
        {
          // A missing temp table means there is nothing to move, so the method ends quietly
          // without calling the helper.
          if (!TableExists(connection, "TAB_VERSCHLUESSELUNG_RSA_TEMP"))
          {
            return;
          }

          // The directory comes from the SQLite file path, for example "/data/config.db" gives
          // "/data", and is passed on to the base service helper.
          databaseDirectoryPath = Path.GetDirectoryName(connection.DataSource);

          using (var command = connection.CreateCommand())
          {
            command.CommandType = CommandType.Text;
            command.CommandText = @"SELECT * FROM TAB_VERSCHLUESSELUNG_RSA_TEMP";
            using (var reader = command.ExecuteReader())
            {
              if (reader.HasRows)
              {
                // Only the first row is read; any further rows in the temp table are ignored.
                if (reader.Read())
                {
                  // A NULL RsaKey column leaves the key null rather than throwing from GetString.
                  keyRsaModel.RsaKey = reader.IsDBNull("RsaKey") ? null : reader.GetString("RsaKey");
                  keyRsaModel.IsRsaKeyUsed = reader.GetBoolean("IsRsaKeyUsed");
                }
              }
              else
              {
                // An empty table returns before the helper call and the drop, so the table stays
                // in place.
                _logger.LORVENIAError("Migration CopyRsaSettingsFromTuercontrollerToBaseService No rows found");
                return;
              }
            }
          }
        }
        finally
        {
          connection.Close();
        }
      }

      // This is reached only after a row was read. A DataSource with no directory part gives an
      // empty or null path and throws here, which the outer catch logs.
      if (string.IsNullOrWhiteSpace(databaseDirectoryPath))
      {
        throw new ArgumentNullException(nameof(databaseDirectoryPath));
      }

      // The helper comes from the shared Unity container, not from this context's own options, so
      // it must be registered there before migration runs.
      var devicecontrollerDBContextHelperService = UnityConfigBaseService.GetConfiguredContainer()
        .Resolve<IDevicecontrollerConfigurationDBContextHelperService>();

      if (devicecontrollerDBContextHelperService == null)
      {
        throw new ArgumentNullException(nameof(devicecontrollerDBContextHelperService));
      }

      devicecontrollerDBContextHelperService.MigrateVerschluesselungRsa(databaseDirectoryPath, keyRsaModel);

      // The temp table is dropped only once the base service took its row, so an empty table or a
      // failed migration keeps it for the next start.
      using (var connection = (SqliteConnection)Database.GetDbConnection())
      {
        connection.Open();
        DropTable(connection, "TAB_VERSCHLUESSELUNG_RSA_TEMP");
      }

      _logger.Info("Migration CopyRsaSettingsFromTuercontrollerToBaseService finished");
    }
    catch (Exception ex)
    {
      // Exceptions are logged and swallowed here, so a failed copy does not stop DataBaseMigrate
      // or the service start.
      _logger.Fatal("Migration DropVerschluesselungRSA. CopyRsaSettingsFromTuercontrollerToBaseService failed.",
        ex);
    }
  }

  private bool TableExists(SqliteConnection connection, string tableName)
  {
    if (connection == null)
    {
      throw new ArgumentNullException(nameof(connection));
    }

    if (string.IsNullOrWhiteSpace(tableName))
    {
      throw new ArgumentNullException(nameof(tableName));
    }

    using (SqliteCommand command = connection.CreateCommand())
    {
      command.CommandType = CommandType.Text;
      // sqlite_master lists tables, indexes, views and triggers, so any object with this name
      // counts as existing. The name is bound as a parameter, not spliced into the SQL.
      command.CommandText = @"SELECT COUNT(*) FROM sqlite_master WHERE name=@TableName";
      command.Parameters.AddWithValue("@TableName", tableName);

      // SQLite returns COUNT(*) as a 64-bit integer, hence the cast to long.
      if ((long)command.ExecuteScalar() <= 0)
      {
        _logger.LORVENIAInfo("'{0}' not exists.", tableName);
        return false;
      }
    }

    _logger.LORVENIADebug("'{0}' exists.", tableName);
    return true;
  }

  private void DropTable(SqliteConnection connection, string tableName)
  {
    if (connection == null)
    {
      throw new ArgumentNullException(nameof(connection));
    }

    if (string.IsNullOrWhiteSpace(tableName))
    {
      throw new ArgumentNullException(nameof(tableName));
    }

    try
    {
      using (SqliteCommand command = connection.CreateCommand())
      {
        command.CommandType = CommandType.Text;
        // Identifiers can't be bound as parameters, so the name is double-quoted with inner quotes
        // doubled, e.g. a"b becomes "a""b". IF EXISTS makes a repeated drop a no-op.
        command.CommandText = "DROP TABLE IF EXISTS \"" + tableName.Replace("\"", "\"\"") + "\"";
        command.ExecuteNonQuery();
      }
    }

    catch (Exception eException)
    {
      // Drop errors are logged and not rethrown, so the caller goes on to log the copy as
      // finished.
      _logger.LORVENIAFatal($"DropTable", eException);
    }
  }

  #endregion DB-Configuration
}
