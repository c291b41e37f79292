using System.Reflection;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.PersistenceLayer.Interfaces;
using IdentityManagement.Client;
using log4net;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using ZW.Service.NSwag;
using MitarbeiterIdentityModel = LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.MitarbeiterIdentityModel;
using MitarbeiterModel = LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.MitarbeiterModel;
using ZwMitarbeiterIdentityModel = ZW.Service.NSwag.MitarbeiterIdentityModel;

namespace LORVENIA.Zeiterfassungscontroller.Service.PersistenceLayer.Services
{
    /// <summary>
    /// Repository behind IMitarbeiterIdentityRepository. It uses EF Core only to obtain a
    /// connection or connection string, and does all reading and writing with hand-written SQL.
    /// </summary>
    public class MitarbeiterIdentitySqliteRepository : IMitarbeiterIdentityRepository
    {
        /// <summary>
        /// Source of a new database context for every public call, so no context or connection is
        /// shared between calls or threads through this instance.
        /// </summary>
        private readonly IZeiterfassungscontrollerDBContextFactory _DBContextFactory;

#pragma warning disable CS8618
        /// <summary>
        /// Rejects a null factory at once, so every later call can use the field without a null
        /// check.
        /// </summary>
        public MitarbeiterIdentitySqliteRepository(IZeiterfassungscontrollerDBContextFactory dbContextFactory)
        {
            _DBContextFactory = dbContextFactory ?? throw new ArgumentNullException(nameof(dbContextFactory));
        }
#pragma warning restore CS8618
        /// <summary>
        /// Returns every employee with its identification media. Both tables are read on one opened
        /// connection before any joining happens. An employee without media gets an empty
        /// Identmedien array, and a medium whose RefIdMitarbeiter matches no employee is left out
        /// of the result.
        /// </summary>
        public MitarbeiterIdentityModel[] GetAll()
        {

            MitarbeiterModel[] mitarbeiterModels;
            IdentmediumModel[] identmediumModels;


            using (var dbContext = _DBContextFactory.CreateDbContext())
            {
                // Uses the context's own connection, cast to SqliteConnection, rather than a new
                // one. The cast holds only while the factory builds an SQLite context.
                using (SqliteConnection connection = (SqliteConnection)dbContext.Database.GetDbConnection())
                {
                    connection.Open();
                    try
                    {
                        mitarbeiterModels = GetAllMitarbeiter(connection);
                        identmediumModels = GetAllIdentmedien(connection);
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
            // GroupJoin keeps every employee and collects the media whose RefIdMitarbeiter equals
            // its Id. For example, employee X with two media and employee Y with none give two
            // results, holding 2 and 0 media.
            return mitarbeiterModels
                .GroupJoin( // equivalent to a left join
            identmediumModels,
            ma => ma.Id,
            im => im.RefIdMitarbeiter,
            (ma, im) => new MitarbeiterIdentityModel
            {
                Mitarbeiter = ma,
                Identmedien = im.ToArray(),
            }).ToList().ToArray();
        }


        /// <summary>
        /// Empties all three tables through a separate connection built from the context's
        /// connection string. The three DELETE statements are not wrapped in a transaction, so each
        /// one takes effect on its own.
        /// </summary>
        public void DeleteAll()
        {
            using var dbContext = _DBContextFactory.CreateDbContext();
            using var connection = new SqliteConnection(dbContext.Database.GetDbConnection().ConnectionString);
            try
            {
                connection.Open();
                DeleteAll(connection);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Shared by the public DeleteAll and by ReplaceAll, which first runs it on the connection
        /// it then inserts on. The single command is reused by swapping its text, and the row count
        /// of each statement is logged.
        /// </summary>
        private void DeleteAll(SqliteConnection connection)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));

            using var cmd = connection.CreateCommand();
            cmd.CommandText = @"DELETE FROM TAB_MITARBEITER";
            var count = cmd.ExecuteNonQuery();
            _logger.LORVENIATraceFormat("SyncMitarbeiterDb {0} row(s) in TAB_MITARBEITER deleted.", count.ToString());
            cmd.CommandText = @"DELETE FROM TAB_IDENTMEDIUM";
            count = cmd.ExecuteNonQuery();
            _logger.LORVENIATraceFormat("SyncMitarbeiterDb {0} row(s) in TAB_IDENTMEDIUM deleted.", count.ToString());
            cmd.CommandText = @"DELETE FROM TAB_MESSAGES";
            count = cmd.ExecuteNonQuery();
            _logger.LORVENIATraceFormat("SyncMitarbeiterDb {0} row(s) in TAB_MESSAGES deleted.", count.ToString());
        }

        /// <summary>
        /// Loads all rows of TAB_MESSAGES on the context's connection. The connection is opened
        /// here and closed in finally, even when reading throws.
        /// </summary>
        public List<ZTMessageModel> GetAllMessages()
        {
            using var dbContext = _DBContextFactory.CreateDbContext();
            using SqliteConnection connection = (SqliteConnection)dbContext.Database.GetDbConnection();
            connection.Open();
            try
            {
                return GetAllMessages(connection);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Maps TAB_MITARBEITER rows by column position, so a change in the table's column order
        /// changes what lands in each property. Positions used: 0 Id, 4 MandantToken, 5
        /// PersonToken, 6 IsActive, 7 Nachname, 8 Vorname, 10 Anzeigename, 11 Kategorien.
        /// </summary>
        private MitarbeiterModel[] GetAllMitarbeiter(SqliteConnection connection)
        {
            List<MitarbeiterModel> mitarbeiterModels = new List<MitarbeiterModel>();
            using (SqliteCommand command = CreateSqliteCommand(connection, "SELECT * FROM TAB_MITARBEITER"))
            {
                using (SqliteDataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            try
                            {
                                // Only the nullable text columns are checked for DBNull.
                                // Kategorien undoes the semicolon join used on insert: "A;B"
                                // becomes ["A","B"], and NULL becomes an empty list. A read that
                                // throws, for instance on Id or MandantToken, is caught below and
                                // drops only this row.
                                MitarbeiterModel mitarbeiterModel = new MitarbeiterModel
                                {
                                    Id = dataReader.GetGuid(0),
                                    PersonToken = dataReader.IsDBNull(5) ? null : dataReader.GetString(5),
                                    Nachname = dataReader.IsDBNull(7) ? null : dataReader.GetString(7),
                                    Vorname = dataReader.IsDBNull(8) ? null : dataReader.GetString(8),
                                    IsActive = dataReader.GetBoolean(6),
                                    MandantToken = dataReader.GetString(4),
                                    Anzeigename = dataReader.IsDBNull(10) ? null : dataReader.GetString(10),
                                    Kategorien = dataReader.IsDBNull(11) ? new List<string>() : dataReader.GetString(11).Split(";").ToList(),
                                };
                                mitarbeiterModels.Add(mitarbeiterModel);
                            }
                            catch (Exception ex)
                            {
                                // The row is logged and skipped, so the returned array can hold
                                // fewer employees than the table has rows. The count logged below
                                // shows how many were kept.
                                _logger.LORVENIAFatal($"MitarbeiterIdentitySqliteRepository GetAllMitarbeiter", ex);
                            }
                        }
                    }
                }
            }
            _logger.LORVENIATraceFormat("MitarbeiterIdentitySqliteRepository GetAllMitarbeiter finished. Count={0}", mitarbeiterModels.Count.ToString());
            return mitarbeiterModels.ToArray();
        }

        /// <summary>
        /// Maps TAB_MESSAGES by position: 0 Id, 5 Message, 6 Type, 7 IsPermanent, 8 Sended, 9
        /// RefIdMitarbeiter. No column is checked for DBNull, so a NULL in any of them makes that
        /// row throw and be skipped.
        /// </summary>
        private List<ZTMessageModel> GetAllMessages(SqliteConnection connection)
        {

            List<ZTMessageModel> messageModels = new List<ZTMessageModel>();
            using (SqliteCommand command = CreateSqliteCommand(connection, "SELECT * FROM TAB_MESSAGES"))
            {
                using (SqliteDataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            try
                            {
                                ZTMessageModel model = new ZTMessageModel
                                {
                                    Id = dataReader.GetGuid(0),
                                    Message = dataReader.GetString(5),
                                    RefIdMitarbeiter = dataReader.GetGuid(9),
                                    Type = dataReader.GetString(6),
                                    IsPermanent = dataReader.GetBoolean(7),
                                    Sended = dataReader.GetDateTime(8)
                                };
                                messageModels.Add(model);
                            }
                            catch (Exception ex)
                            {
                                _logger.LORVENIAFatal($"MitarbeiterIdentitySqliteRepository GetAllMessages", ex);
                            }
                        }
                    }
                }
            }
            _logger.LORVENIATraceFormat("MitarbeiterIdentitySqliteRepository GetAllMessages finished. Count={0}", messageModels.Count.ToString());
            return messageModels;
        }

        /// <summary>
        /// Maps TAB_IDENTMEDIUM by position: 0 Id, 5 Data, 6 Type stored as an integer and cast to
        /// ZEIdentmediumTypeEnum, 7 RefIdMitarbeiter.
        /// </summary>
        private IdentmediumModel[] GetAllIdentmedien(SqliteConnection connection)
        {
            List<IdentmediumModel> identmediumModels = new List<IdentmediumModel>();
            using (SqliteCommand command = CreateSqliteCommand(connection, "SELECT * FROM TAB_IDENTMEDIUM"))
            {
                using (SqliteDataReader dataReader = command.ExecuteReader())
                {
                    if (dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            try
                            {
                                IdentmediumModel identmediumModel = new IdentmediumModel()
                                {
                                    Id = dataReader.GetGuid(0),
                                    Data = dataReader.GetString(5),
                                    RefIdMitarbeiter = dataReader.GetGuid(7),
                                    Type = (ZEIdentmediumTypeEnum)dataReader.GetInt32(6)
                                };
                                // Only QR code media hold Base64 text that must be turned back
                                // into plain text. The insert methods store Data as given apart
                                // from trimming, so QR code data has to arrive already
                                // Base64-encoded. Input that is not valid Base64 makes the decode
                                // throw, and the row is skipped by the catch below.
                                if (identmediumModel.Type == ZEIdentmediumTypeEnum.QRCode)
                                {
                                    identmediumModel.Data = Base64Decode(identmediumModel.Data);
                                }
                                identmediumModels.Add(identmediumModel);
                            }
                            catch (Exception ex)
                            {
                                _logger.LORVENIAFatal($"MitarbeiterIdentitySqliteRepository GetAllIdentmedien", ex);
                            }
                        }
                    }
                }
            }
            _logger.LORVENIATraceFormat("MitarbeiterIdentitySqliteRepository GetAllIdentmedien finished. Count={0}", identmediumModels.Count.ToString());
            return identmediumModels.ToArray();
        }

        /// <summary>
        /// Builds a plain-text command bound to the given connection. The caller owns the command
        /// and disposes it with using.
        /// </summary>
        private SqliteCommand CreateSqliteCommand(SqliteConnection connection, string cmdText)
        {
            SqliteCommand cmd = connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = cmdText;
            return cmd;
        }

        /// <summary>
        /// Older import path for ZW models. It runs the same batching loop as the private ZE
        /// overload of AddRange, but on a connection it opens itself, and with the ZW-specific
        /// insert overloads.
        /// </summary>
        [Obsolete]
        public void AddRange(ZwMitarbeiterIdentityModel[] zwMitarbeiterIdentityModels)
        {
            if (zwMitarbeiterIdentityModels == null) throw new ArgumentNullException(nameof(zwMitarbeiterIdentityModels));

            int updated = 0;
            // The error count starts at the full input count and is decreased once per stored
            // employee, so at the end it equals the input count minus updated.
            int errors = zwMitarbeiterIdentityModels.Count();
            // Batch size: at most this many employees share one transaction before it is
            // committed.
            int modulo = 50;
            int dailySum = 0;
            _logger.LORVENIADebug("MitarbeiterIdentitySqliteRepository.AddRange Count {0}...", zwMitarbeiterIdentityModels.Count().ToString());

            using (var dbContext = _DBContextFactory.CreateDbContext()){
            using var connection = new SqliteConnection(dbContext.Database.GetDbConnection().ConnectionString);
            connection.Open();
            SqliteTransaction? transaction = null;
            try
            {
                using var cmdInsertMitarbeiter = new SqliteCommand();
                using var cmdInsertIdentmedien = new SqliteCommand();
                using var cmdInsertMessages = new SqliteCommand();
                ExecuteSqlitePragma(connection);
                PrepareInsertMitarbeiter(cmdInsertMitarbeiter, connection);
                PrepareInsertIdentmedien(cmdInsertIdentmedien, connection);
                PrepareInsertMessages(cmdInsertMessages, connection);
                for (int i = 0; i < zwMitarbeiterIdentityModels.Length; i++)
                {
                    // Every employee gets a new id here, whatever id the source carried. Its media
                    // and message rows reference this id, which is the key GetAll joins on.
                    string newMitarbeiterId = Guid.NewGuid().ToString();
                    try
                    {
                        // Local time, shared by the employee row and all its media and message
                        // rows as S_LASTCHANGE. The F specifiers leave out trailing zeros of the
                        // fraction.
                        string datetimeNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF");
                        #region commit
                        // A new transaction starts at the first record, after each commit
                        // (dailySum again a multiple of 50) and after a rollback has cleared the
                        // variable. All three prepared commands must get it, because
                        // Microsoft.Data.Sqlite refuses to run a command without the connection's
                        // pending transaction.
                        if (dailySum % modulo == 0 || transaction == null)
                        {
                            transaction = connection.BeginTransaction();
                            cmdInsertMessages.Transaction = transaction;
                            cmdInsertIdentmedien.Transaction = transaction;
                            cmdInsertMitarbeiter.Transaction = transaction;
                            _logger.LORVENIADebug("MitarbeiterIdentitySqliteRepository.AddRange BeginTransaction ...");
                        }
                        // Counts records handled in the current run, successful or not, and drives
                        // both the begin and the commit checks.
                        dailySum++;
                        #endregion
                        int inserdMD = 0;
                        int insertedME = 0;
                        int rows = InsertMitarbeiter(cmdInsertMitarbeiter, newMitarbeiterId, zwMitarbeiterIdentityModels[i], datetimeNow);
                        // Media and messages are written only once the employee row exists. A
                        // failed employee insert leaves both counts at 0 and is then logged as an
                        // error.
                        if (rows > 0)
                        {
                            inserdMD = InsertIdentmedien(cmdInsertIdentmedien, newMitarbeiterId, zwMitarbeiterIdentityModels[i].Identmedien?.ToList(), datetimeNow);
                            insertedME = InsertMessages(cmdInsertMessages, newMitarbeiterId, zwMitarbeiterIdentityModels[i].Messages?.ToList(), datetimeNow);
                        }
                        #region CommitTable
                        // The insert helpers return negative values instead of throwing. Such a
                        // record is only logged as failed: nothing is rolled back for it, so any
                        // rows already written for it stay in the batch and are committed with it.
                        if (rows <= 0 || inserdMD < 0 || insertedME < 0)
                        {
                            _logger.LORVENIAError("MitarbeiterIdentitySqliteRepository.AddRange Fehler beim Speichern PersonToken '{0}' mit {1} Identmedien und {2} Messages.",
                                null, zwMitarbeiterIdentityModels[i].PersonToken, zwMitarbeiterIdentityModels[i].Identmedien?.Count.ToString(), zwMitarbeiterIdentityModels[i].Messages?.Count.ToString());
                        }
                        else
                        {
                            updated++;
                            errors--;
                            _logger.LORVENIADebug("MitarbeiterIdentitySqliteRepository.AddRange PersonToken '{0}' mit {1} Identmedien und {2} Messages gespeichert.",
                                zwMitarbeiterIdentityModels[i].PersonToken, inserdMD.ToString(), insertedME.ToString());
                        }
                        // Commits after every 50th record and after the last one. With 120
                        // records, commits follow records 50, 100 and 120, where 120 % 120 == 0.
                        // Dividing by Length is only reached inside the loop, so an empty array
                        // never divides by zero.
                        if (dailySum % modulo == 0 || dailySum % zwMitarbeiterIdentityModels.Length == 0)
                        {
                            transaction.Commit();
                            _logger.LORVENIADebug("MitarbeiterIdentitySqliteRepository.AddRange CommitTransaction");
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository.AddRange for-loop PersonToken {0}", ex, zwMitarbeiterIdentityModels[i].PersonToken);
                        try
                        {
                            // A rollback undoes every record written since the current batch
                            // began, not only the failing one, while updated and errors have
                            // already been counted for the earlier records of that batch. The next
                            // record then opens a fresh transaction.
                            transaction?.Rollback();
                            transaction = null;
                        }
                        catch (Exception exInner)
                        {
                            _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository.AddRange Rollback for-loop", exInner);
                        }
                    }
                }
            }
            finally
            {
                // Disposes only the transaction still held at the end. Committed ones are left to
                // the garbage collector.
                transaction?.Dispose();
                connection.Close();
            }
            }
            _logger.LORVENIADebug("MitarbeiterIdentitySqliteRepository.AddRange Gesamt: {0} Updated: {1} Errors: {2}", zwMitarbeiterIdentityModels.Count().ToString(), updated.ToString(), errors.ToString());
        }

        /// <summary>
        /// Public entry for the current model type. It opens a fresh connection from the context's
        /// connection string, appends the employees without deleting anything, and closes the
        /// connection in finally.
        /// </summary>
        public void AddRange(List<ZEMitarbeiterModel> zEMitarbeiterModels, string mandantToken)
        {
            if (zEMitarbeiterModels == null) throw new ArgumentNullException(nameof(zEMitarbeiterModels));
            if (string.IsNullOrWhiteSpace(mandantToken)) throw new ArgumentNullException(nameof(mandantToken));
            using var dbContext = _DBContextFactory.CreateDbContext();
            using var conn = new SqliteConnection(dbContext.Database.GetDbConnection().ConnectionString);
            conn.Open();
            try
            {
                AddRange(zEMitarbeiterModels, mandantToken, conn);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Deletes all employees, media and messages, then inserts the given list on the same
        /// connection. The deletes run outside the batch transactions and are final before the
        /// first insert starts, so if inserting fails the tables stay empty or only partly filled.
        /// </summary>
        public void ReplaceAll(List<ZEMitarbeiterModel> zEMitarbeiterModels, string mandantToken)
        {
            if (zEMitarbeiterModels == null) throw new ArgumentNullException(nameof(zEMitarbeiterModels));
            if (string.IsNullOrWhiteSpace(mandantToken)) throw new ArgumentNullException(nameof(mandantToken));
            using var dbContext = _DBContextFactory.CreateDbContext();
            using var connection = new SqliteConnection(dbContext.Database.GetDbConnection().ConnectionString);
            connection.Open();
            try
            {
                DeleteAll(connection);
                AddRange(zEMitarbeiterModels, mandantToken, connection);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Shared batch import for AddRange and ReplaceAll, on a connection the caller has opened
        /// and will close. Each employee is inserted with its media and messages, and the work is
        /// committed in transactions of up to 50 employees. Per-record failures are counted and
        /// logged instead of stopping the loop.
        /// </summary>
        private void AddRange(List<ZEMitarbeiterModel> zEMitarbeiterModels, string mandantToken, SqliteConnection conn)
        {
            if (zEMitarbeiterModels == null) throw new ArgumentNullException(nameof(zEMitarbeiterModels));
            if (string.IsNullOrWhiteSpace(mandantToken)) throw new ArgumentNullException(nameof(mandantToken));
            if (conn == null) throw new ArgumentNullException(nameof(conn));

            int updated = 0;
            // As in the obsolete overload: errors starts at the input count and is decreased per
            // stored employee, so it ends as count minus updated.
            int errors = zEMitarbeiterModels.Count();
            int modulo = 50;
            int dailySum = 0;
            _logger.LORVENIADebug("MitarbeiterIdentitySqliteRepository.AddRange Count {0}...", zEMitarbeiterModels.Count().ToString());
            SqliteTransaction? transaction = null;
            try
            {
                using var cmdInsertMitarbeiter = new SqliteCommand();
                using var cmdInsertIdentmedien = new SqliteCommand();
                using var cmdInsertMessages = new SqliteCommand();
                ExecuteSqlitePragma(conn);
                PrepareInsertMitarbeiter(cmdInsertMitarbeiter, conn);
                PrepareInsertIdentmedien(cmdInsertIdentmedien, conn);
                PrepareInsertMessages(cmdInsertMessages, conn);
                for (int i = 0; i < zEMitarbeiterModels.Count; i++)
                {
                    string newMitarbeiterId = Guid.NewGuid().ToString();
                    try
                    {
                        string datetimeNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF");
                        #region commit
                        // Opens a transaction at the first record, after each commit and after a
                        // rollback, and binds it to all three reused commands so every insert of
                        // the batch runs inside it.
                        if (dailySum % modulo == 0 || transaction == null)
                        {
                            transaction = conn.BeginTransaction();
                            cmdInsertMessages.Transaction = transaction;
                            cmdInsertIdentmedien.Transaction = transaction;
                            cmdInsertMitarbeiter.Transaction = transaction;
                            _logger.LORVENIATraceFormat("MitarbeiterIdentitySqliteRepository.AddRange BeginTransaction ...");
                        }
                        dailySum++;
                        #endregion
                        int inserdMD = 0;
                        int insertedME = 0;
                        // The tenant token comes from the parameter rather than from the model, so
                        // every employee in this call is stored under the same tenant.
                        int rows = InsertMitarbeiter(cmdInsertMitarbeiter, newMitarbeiterId, zEMitarbeiterModels[i], datetimeNow, mandantToken);
                        if (rows > 0)
                        {
                            inserdMD = InsertIdentmedien(cmdInsertIdentmedien, newMitarbeiterId, zEMitarbeiterModels[i].ZEIdentmediumList, datetimeNow);
                            insertedME = InsertMessages(cmdInsertMessages, newMitarbeiterId, zEMitarbeiterModels[i].ZEMessageList, datetimeNow);
                        }
                        #region CommitTable
                        // A negative or zero result marks the record as failed in the log only.
                        // Rows already written for it are not removed and stay in the open batch.
                        if (rows <= 0 || inserdMD < 0 || insertedME < 0)
                        {
                            _logger.LORVENIAError("MitarbeiterIdentitySqliteRepository.AddRange Fehler beim Speichern PersonToken '{0}' mit {1} Identmedien, {2} Messages.",
                                null, zEMitarbeiterModels[i].PersonToken, zEMitarbeiterModels[i].ZEIdentmediumList?.Count.ToString(), zEMitarbeiterModels[i].ZEMessageList?.Count.ToString());
                        }
                        else
                        {
                            updated++;
                            errors--;
                            _logger.LORVENIATraceFormat("MitarbeiterIdentitySqliteRepository.AddRange PersonToken '{0}' mit {1} Identmedien, {2} Messages.",
                                zEMitarbeiterModels[i].PersonToken, inserdMD.ToString(), insertedME.ToString());
                        }
                        // Commits after every 50th record and after the last one. For 70 records,
                        // commits follow records 50 and 70. Count is never 0 here, because the
                        // loop body only runs when the list has items.
                        if (dailySum % modulo == 0 || dailySum % zEMitarbeiterModels.Count == 0)
                        {
                            transaction.Commit();
                            _logger.LORVENIATraceFormat("MitarbeiterIdentitySqliteRepository.AddRange CommitTransaction");
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository.AddRange for-loop PersonToken {0}", ex, zEMitarbeiterModels[i].PersonToken);
                        try
                        {
                            // A rollback discards every record written since the current batch
                            // began, not only the failing one, while the counters still include
                            // the earlier records of that batch. The next record then opens a
                            // fresh transaction.
                            transaction?.Rollback();
                            transaction = null;
                        }
                        catch (Exception exInner)
                        {
                            _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository.AddRange Rollback for-loop", exInner);
                        }
                    }
                }
            }
            finally
            {
                // The connection belongs to the caller, so only the last transaction is disposed
                // here.
                transaction?.Dispose();
            }
            _logger.LORVENIADebug("MitarbeiterIdentitySqliteRepository.AddRange Gesamt: {0} Updated: {1} Errors: {2}", zEMitarbeiterModels.Count().ToString(), updated.ToString(), errors.ToString());
        }

        /// <summary>
        /// Sets up the reusable employee insert: one named, typed parameter per column, whose
        /// values are overwritten for each record. Prepare needs the connection already open, which
        /// both callers ensure.
        /// </summary>
        private void PrepareInsertMitarbeiter(SqliteCommand cmd, SqliteConnection conn)
        {
            cmd.Connection = conn;
            cmd.CommandText = @"INSERT INTO TAB_MITARBEITER (ID, PersonToken, IsActive, Nachname, Vorname, Anrede, Titel, Personalnummer, Anzeigename, Kategorie, S_MANDANTTOKEN, S_LASTCHANGE)
                VALUES (@ID, @PersonToken, @IsActive, @Nachname, @Vorname, @Anrede, @Titel, @Personalnummer, @Anzeigename, @Kategorie, @S_MANDANTTOKEN, @S_LASTCHANGE);";
            cmd.Parameters.Add("@ID", SqliteType.Text);
            cmd.Parameters.Add("@PersonToken", SqliteType.Text);
            cmd.Parameters.Add("@IsActive", SqliteType.Integer);
            cmd.Parameters.Add("@Nachname", SqliteType.Text);
            cmd.Parameters.Add("@Vorname", SqliteType.Text);
            cmd.Parameters.Add("@Anrede", SqliteType.Text);
            cmd.Parameters.Add("@Titel", SqliteType.Text);
            cmd.Parameters.Add("@Personalnummer", SqliteType.Text);
            cmd.Parameters.Add("@Anzeigename", SqliteType.Text);
            cmd.Parameters.Add("@Kategorie", SqliteType.Text);
            cmd.Parameters.Add("@S_MANDANTTOKEN", SqliteType.Text);
            cmd.Parameters.Add("@S_LASTCHANGE", SqliteType.Text);
            cmd.Prepare();
        }

        /// <summary>
        /// Sets up the reusable identification medium insert. Type is bound as an integer so
        /// GetAllIdentmedien can read it back with GetInt32.
        /// </summary>
        private void PrepareInsertIdentmedien(SqliteCommand cmd, SqliteConnection conn)
        {
            cmd.Connection = conn;
            cmd.CommandText = @"INSERT INTO TAB_IDENTMEDIUM (ID, RefIdMitarbeiter, Data, Type, Beschreibung, S_LASTCHANGE)
                  VALUES (@ID, @RefIdMitarbeiter, @Data, @Type, @Beschreibung, @S_LASTCHANGE);";
            cmd.Parameters.Add("@ID", SqliteType.Text);
            cmd.Parameters.Add("@RefIdMitarbeiter", SqliteType.Text);
            cmd.Parameters.Add("@Data", SqliteType.Text);
            cmd.Parameters.Add("@Type", SqliteType.Integer);
            cmd.Parameters.Add("@Beschreibung", SqliteType.Text);
            cmd.Parameters.Add("@S_LASTCHANGE", SqliteType.Text);
            cmd.Prepare();
        }

        /// <summary>
        /// Sets up the reusable message insert. Here Type is stored as text, unlike the integer
        /// media type.
        /// </summary>
        private void PrepareInsertMessages(SqliteCommand cmd, SqliteConnection conn)
        {
            cmd.Connection = conn;
            cmd.CommandText = @"INSERT INTO TAB_MESSAGES (ID, RefIdMitarbeiter, Message, Type, IsPermanent, Sended, S_LASTCHANGE)
               VALUES (@ID, @RefIdMitarbeiter, @Message, @Type, @IsPermanent, @Sended, @S_LASTCHANGE); ";
            cmd.Parameters.Add("@ID", SqliteType.Text);
            cmd.Parameters.Add("@RefIdMitarbeiter", SqliteType.Text);
            cmd.Parameters.Add("@Message", SqliteType.Text);
            cmd.Parameters.Add("@Type", SqliteType.Text);
            cmd.Parameters.Add("@IsPermanent", SqliteType.Integer);
            cmd.Parameters.Add("@Sended", SqliteType.Text);
            cmd.Parameters.Add("@S_LASTCHANGE", SqliteType.Text);
            cmd.Prepare();
        }
        /// <summary>
        /// Fills and runs the employee insert for a ZW model. It returns the affected row count (1
        /// on success) or -1000 after logging any exception, such as a null PersonToken failing on
        /// Trim.
        /// </summary>
        [Obsolete]
        private int InsertMitarbeiter(SqliteCommand cmd, string mitarbeiterId, ZwMitarbeiterIdentityModel zwMitarbeiterIdentityModel, string lastChange)
        {
            try
            {
                // Display name is the first name, then a space and the last name. First name A and
                // last name B give "A B". Only last name B gives " B", trimmed below to "B".
                // Neither name gives an empty string, which is stored as NULL.
                string anzeigename = string.Empty;
                if (!string.IsNullOrWhiteSpace(zwMitarbeiterIdentityModel.Vorname))
                    anzeigename = zwMitarbeiterIdentityModel.Vorname;
                if (!string.IsNullOrWhiteSpace(zwMitarbeiterIdentityModel.Nachname))
                    anzeigename += " " + zwMitarbeiterIdentityModel.Nachname;

                cmd.Parameters["@ID"].Value = mitarbeiterId;
                cmd.Parameters["@PersonToken"].Value = zwMitarbeiterIdentityModel.PersonToken.Trim();
                cmd.Parameters["@IsActive"].Value = zwMitarbeiterIdentityModel.IsActiveInZW;
                cmd.Parameters["@Nachname"].Value = !string.IsNullOrWhiteSpace(zwMitarbeiterIdentityModel.Nachname) ? zwMitarbeiterIdentityModel.Nachname : (object)DBNull.Value;
                cmd.Parameters["@Vorname"].Value = !string.IsNullOrWhiteSpace(zwMitarbeiterIdentityModel.Vorname) ? zwMitarbeiterIdentityModel.Vorname : (object)DBNull.Value;
                // The ZW model supplies no salutation, title or categories, so those columns are
                // always NULL on this path.
                cmd.Parameters["@Anrede"].Value = (object)DBNull.Value;
                cmd.Parameters["@Titel"].Value = (object)DBNull.Value;
                cmd.Parameters["@Personalnummer"].Value = !string.IsNullOrWhiteSpace(zwMitarbeiterIdentityModel.Personalnummer) ? zwMitarbeiterIdentityModel.Personalnummer : (object)DBNull.Value;
                cmd.Parameters["@Anzeigename"].Value = !string.IsNullOrWhiteSpace(anzeigename) ? anzeigename.Trim() : (object)DBNull.Value;
                cmd.Parameters["@Kategorie"].Value = (object)DBNull.Value;
                cmd.Parameters["@S_MANDANTTOKEN"].Value = zwMitarbeiterIdentityModel.MandantToken;
                cmd.Parameters["@S_LASTCHANGE"].Value = lastChange;
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository InsertMitarbeiter Token '{0}'", ex, zwMitarbeiterIdentityModel.PersonToken);
            }
            // Reached only through the catch, so callers can tell a thrown exception apart from a
            // row count.
            return -1000;
        }

        /// <summary>
        /// Fills and runs the employee insert for a ZE model, storing blank text fields as NULL. It
        /// returns the affected row count, or -1000 when an exception was caught and logged.
        /// </summary>
        private int InsertMitarbeiter(SqliteCommand cmd, string mitarbeiterId, ZEMitarbeiterModel zeMitarbeiterModel, string lastChange, string mandantToken)
        {
            try
            {
                cmd.Parameters["@ID"].Value = mitarbeiterId;
                // Every employee imported through this overload is stored as active, whatever the
                // source holds.
                cmd.Parameters["@IsActive"].Value = true;
                cmd.Parameters["@PersonToken"].Value = !string.IsNullOrWhiteSpace(zeMitarbeiterModel.PersonToken) ? zeMitarbeiterModel.PersonToken : (object)DBNull.Value;
                cmd.Parameters["@Nachname"].Value = !string.IsNullOrWhiteSpace(zeMitarbeiterModel.Nachname) ? zeMitarbeiterModel.Nachname : (object)DBNull.Value;
                cmd.Parameters["@Vorname"].Value = !string.IsNullOrWhiteSpace(zeMitarbeiterModel.Vorname) ? zeMitarbeiterModel.Vorname : (object)DBNull.Value;
                cmd.Parameters["@Anrede"].Value = !string.IsNullOrWhiteSpace(zeMitarbeiterModel.Anrede) ? zeMitarbeiterModel.Anrede : (object)DBNull.Value;
                cmd.Parameters["@Titel"].Value = !string.IsNullOrWhiteSpace(zeMitarbeiterModel.Titel) ? zeMitarbeiterModel.Titel : (object)DBNull.Value;
                cmd.Parameters["@Personalnummer"].Value = !string.IsNullOrWhiteSpace(zeMitarbeiterModel.Personalnummer) ? zeMitarbeiterModel.Personalnummer : (object)DBNull.Value;
                cmd.Parameters["@Anzeigename"].Value = !string.IsNullOrWhiteSpace(zeMitarbeiterModel.AnzeigeName) ? zeMitarbeiterModel.AnzeigeName : (object)DBNull.Value;
                // Categories are joined with ";" so GetAllMitarbeiter can split them again:
                // ["A","B"] is stored as "A;B". An empty or null list is stored as NULL and read
                // back as an empty list.
                cmd.Parameters["@Kategorie"].Value = (zeMitarbeiterModel.Kategorien != null && zeMitarbeiterModel.Kategorien.Count > 0) ? string.Join(";", zeMitarbeiterModel.Kategorien) : (object)DBNull.Value;
                cmd.Parameters["@S_MANDANTTOKEN"].Value = mandantToken;
                cmd.Parameters["@S_LASTCHANGE"].Value = lastChange;
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository InsertMitarbeiter Token '{0}'", ex, zeMitarbeiterModel.PersonToken);
            }
            return -1000;
        }
        /// <summary>
        /// Inserts the ZW media of one employee under its new id and returns how many rows were
        /// written. A null list counts as 0 rows. Any exception returns -100, and rows written
        /// earlier in the loop stay in the open transaction.
        /// </summary>
        [Obsolete]
        private int InsertIdentmedien(SqliteCommand cmd, string mitarbeiterId, List<IdmIdentmediumModel> identmediumModels, string lastChange)
        {
            int insertedRows = 0;
            if (identmediumModels == null)
                return insertedRows;
            try
            {

                for (int i = 0; i < identmediumModels.Count; i++)
                {
                    cmd.Parameters["@ID"].Value = Guid.NewGuid().ToString();
                    cmd.Parameters["@RefIdMitarbeiter"].Value = mitarbeiterId;
                    cmd.Parameters["@Data"].Value = identmediumModels[i].Data.Trim();
                    // The ZW type arrives as text and is mapped by name. Unrecognised text becomes
                    // Unknown, but a null Type throws on Trim and ends the whole list with -100.
                    cmd.Parameters["@Type"].Value = MapIdmIdentmediumTypeToZEIdentmediumTypeEnum(identmediumModels[i].Type.Trim());
                    cmd.Parameters["@Beschreibung"].Value = DBNull.Value;
                    cmd.Parameters["@S_LASTCHANGE"].Value = lastChange;
                    if (cmd.ExecuteNonQuery() > 0)
                        insertedRows++;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository InsertIdentmedien MitarbeiterId '{0}'", ex, mitarbeiterId);
                return -100;
            }
            return insertedRows;
        }

        /// <summary>
        /// Inserts the ZE media of one employee and returns the number written, 0 for a null list,
        /// or -100 after a caught exception. A null Data value throws on Trim and stops the
        /// remaining media.
        /// </summary>
        private int InsertIdentmedien(SqliteCommand cmd, string mitarbeiterId, List<ZEIdentmediumModel> identmediumModels, string lastChange)
        {
            int insertedRows = 0;
            if (identmediumModels == null)
                return insertedRows;
            try
            {

                for (int i = 0; i < identmediumModels.Count; i++)
                {
                    cmd.Parameters["@ID"].Value = Guid.NewGuid().ToString();
                    cmd.Parameters["@RefIdMitarbeiter"].Value = mitarbeiterId;
                    cmd.Parameters["@Data"].Value = identmediumModels[i].Data.Trim();
                    // Stored as the enum's integer value, which GetAllIdentmedien casts straight
                    // back.
                    cmd.Parameters["@Type"].Value = (int)identmediumModels[i].Type;
                    cmd.Parameters["@Beschreibung"].Value = !string.IsNullOrWhiteSpace(identmediumModels[i].Beschreibung) ? identmediumModels[i].Beschreibung : (object)DBNull.Value;
                    cmd.Parameters["@S_LASTCHANGE"].Value = lastChange;
                    if (cmd.ExecuteNonQuery() > 0)
                        insertedRows++;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository InsertIdentmedien MitarbeiterId '{0}'", ex, mitarbeiterId);
                return -100;
            }
            return insertedRows;
        }
        /// <summary>
        /// Inserts the ZW messages of one employee and returns the count written, 0 for a null
        /// list, or -100 on a caught exception. Type must be non-null because it is trimmed.
        /// </summary>
        [Obsolete]
        private int InsertMessages(SqliteCommand cmd, string mitarbeiterId, List<MessageModel> messageModels, string lastChange)
        {
            int insertedRows = 0;
            if (messageModels == null)
                return insertedRows;
            try
            {

                for (int i = 0; i < messageModels.Count; i++)
                {
                    cmd.Parameters["@ID"].Value = Guid.NewGuid().ToString();
                    cmd.Parameters["@RefIdMitarbeiter"].Value = mitarbeiterId;
                    // A blank message is stored as NULL on this path.
                    cmd.Parameters["@Message"].Value = !string.IsNullOrWhiteSpace(messageModels[i].Message) ? messageModels[i].Message : (object)DBNull.Value;
                    cmd.Parameters["@Type"].Value = messageModels[i].Type.Trim();
                    cmd.Parameters["@IsPermanent"].Value = messageModels[i].IsPermanent;
                    cmd.Parameters["@Sended"].Value = messageModels[i].Sended;
                    cmd.Parameters["@S_LASTCHANGE"].Value = lastChange;
                    if (cmd.ExecuteNonQuery() > 0)
                        insertedRows++;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository InsertMessages MitarbeiterId '{0}'", ex, mitarbeiterId);
                return -100;
            }
            return insertedRows;
        }

        /// <summary>
        /// Inserts the ZE messages of one employee. It returns the count written, 0 for a null
        /// list, or -100 after logging a caught exception.
        /// </summary>
        private int InsertMessages(SqliteCommand cmd, string mitarbeiterId, List<ZEMessageModel> messageModels, string lastChange)
        {
            int insertedRows = 0;
            if (messageModels == null)
                return insertedRows;
            try
            {

                for (int i = 0; i < messageModels.Count; i++)
                {
                    cmd.Parameters["@ID"].Value = Guid.NewGuid().ToString();
                    cmd.Parameters["@RefIdMitarbeiter"].Value = mitarbeiterId;
                    // Blank content is stored as an empty string rather than NULL. GetAllMessages
                    // reads this column with GetString and no null check.
                    cmd.Parameters["@Message"].Value = string.IsNullOrWhiteSpace(messageModels[i].Content) ? string.Empty : messageModels[i].Content;
                    cmd.Parameters["@Type"].Value = messageModels[i].Type.ToString();
                    cmd.Parameters["@IsPermanent"].Value = messageModels[i].IsPermanent;
                    cmd.Parameters["@Sended"].Value = messageModels[i].Sended;
                    cmd.Parameters["@S_LASTCHANGE"].Value = lastChange;
                    if (cmd.ExecuteNonQuery() > 0)
                        insertedRows++;
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("MitarbeiterIdentitySqliteRepository InsertMessages MitarbeiterId '{0}'", ex, mitarbeiterId);
                return -100;
            }
            return insertedRows;
        }

        /// <summary>
        /// Applies settings to this connection only, not to the database file. synchronous=FULL
        /// makes each commit wait until the data is fully written to disk. foreign_keys=OFF leaves
        /// any foreign key constraints of the schema unchecked for the inserts that follow.
        /// </summary>
        private void ExecuteSqlitePragma(SqliteConnection conn)
        {
            using var pragmaCmd = new SqliteCommand();
            pragmaCmd.Connection = conn;
            pragmaCmd.CommandText = "PRAGMA synchronous=FULL";
            pragmaCmd.ExecuteNonQuery();
            pragmaCmd.CommandText = "PRAGMA foreign_keys=OFF";
            pragmaCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Maps a type name to ZEIdentmediumTypeEnum by comparing it, ignoring case, with the names
        /// of four EnumIdentMediumType members. "mifare" gives Mifare. Null, blank or any other
        /// text gives Unknown.
        /// </summary>
        public static ZEIdentmediumTypeEnum MapIdmIdentmediumTypeToZEIdentmediumTypeEnum(string idmIdentmediumTypeEnum)
        {
            if (string.IsNullOrWhiteSpace(idmIdentmediumTypeEnum))
                return ZEIdentmediumTypeEnum.Unknown;
            if (idmIdentmediumTypeEnum.Equals(EnumIdentMediumType.HID.ToString(), StringComparison.OrdinalIgnoreCase))
                return ZEIdentmediumTypeEnum.HID;
            if (idmIdentmediumTypeEnum.Equals(EnumIdentMediumType.Legic.ToString(), StringComparison.OrdinalIgnoreCase))
                return ZEIdentmediumTypeEnum.Legic;
            if (idmIdentmediumTypeEnum.Equals(EnumIdentMediumType.Mifare.ToString(), StringComparison.OrdinalIgnoreCase))
                return ZEIdentmediumTypeEnum.Mifare;
            if (idmIdentmediumTypeEnum.Equals(EnumIdentMediumType.FabrikVisuellCode128.ToString(), StringComparison.OrdinalIgnoreCase))
                return ZEIdentmediumTypeEnum.FabrikVisuellCode128;
            return ZEIdentmediumTypeEnum.Unknown;
        }

        /// <summary>
        /// Turns Base64 text back into a UTF-8 string. Blank input gives null instead of an
        /// exception, and invalid Base64 makes Convert.FromBase64String throw a FormatException for
        /// the caller to handle.
        /// </summary>
        private string Base64Decode(string base64encoded)
        {
            if (string.IsNullOrWhiteSpace(base64encoded))
                return null;
            var base64EncodedBytes = Convert.FromBase64String(base64encoded);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// One logger shared by all instances, looked up by the entry assembly and the service's
        /// logger name.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);


    }
}
