/*
 * Repairs a corrupt SQLite database file in two stages and swaps a checked repaired copy into
 * place. RepairDatabase wraps InternalRepairDatabase with logging. The first stage flips
 * single-bit errors in root page type bytes of an in-memory copy. If that gives no copy that
 * passes the check, the second stage copies every readable user table into a new file. A passing
 * copy is made active by ReplaceDatabaseWithRepairedCopy, which keeps the original under a
 * .corrupt. name and restores it if the swapped-in file fails the check again; the
 * DatabaseRepairResultModel from CreateRepairResult carries each step's outcome.
 */
using System;
using System.IO;
using System.Linq;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Helpers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.DatabaseMaintenance
{
	public class DatabaseMaintenanceRepairHandler : IDatabaseMaintenanceRepairHandler
	{
		private readonly IModelConfiguration _Configuration;
		/// <summary>
		/// Runs the integrity check that decides whether each produced copy counts as repaired and
		/// whether a swapped-in file is kept.
		/// </summary>
		private readonly IDatabaseMaintenanceCheckHandler _DatabaseMaintenanceCheckHandler;
		private readonly IDatabaseMaintenanceBackupFilesDeleteHandler _DatabaseMaintenanceBackupFilesDeleteHandler;


		/// <summary>
		/// All three dependencies are required; a null one throws ArgumentNullException at
		/// construction.
		/// </summary>
		public DatabaseMaintenanceRepairHandler(IModelConfiguration configuration, IDatabaseMaintenanceCheckHandler databaseMaintenanceCheckHandler, IDatabaseMaintenanceBackupFilesDeleteHandler databaseMaintenanceBackupFilesDeleteHandler)
		{
			_Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
			_DatabaseMaintenanceCheckHandler = databaseMaintenanceCheckHandler ?? throw new ArgumentNullException(nameof(databaseMaintenanceCheckHandler));
			_DatabaseMaintenanceBackupFilesDeleteHandler = databaseMaintenanceBackupFilesDeleteHandler ?? throw new ArgumentNullException(nameof(databaseMaintenanceBackupFilesDeleteHandler));
		}


		public DatabaseRepairResultModel RepairDatabase(string databaseName)
		{
			_logger.LORVENIATraceFormat("Enter {0}.{1} DatabaseName '{2}' ...", nameof(DatabaseMaintenanceRepairHandler), nameof(RepairDatabase), databaseName);
			// Null, empty or whitespace names all throw ArgumentNullException, after the enter
			// trace has been written.
			if (String.IsNullOrWhiteSpace(databaseName)) throw new ArgumentNullException(nameof(databaseName));

			// Most failures inside the stages are caught and reported in the result; whatever
			// reaches this catch is logged as fatal and rethrown, and the leave trace is written
			// in either case.
			try
			{
				return InternalRepairDatabase(databaseName);
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("Database maintenance repair '{0}' failed.", ex, databaseName);
				throw;
			}
			finally
			{
				_logger.LORVENIATraceFormat("Leave {0}.{1} DatabaseName '{2}'", nameof(DatabaseMaintenanceRepairHandler), nameof(RepairDatabase), databaseName);
			}
		}



		private DatabaseRepairResultModel InternalRepairDatabase(string databaseName)
		{
			// The path is resolved through the helper before anything is read; the patched copy
			// sits next to it with a .recovered. suffix and a local-time yyyyMMdd_HHmmss stamp.
			string sourceFilePath = DatabaseMaintenanceFileHelper.GetValidatedDatabaseFilePath(_Configuration, databaseName);
			// Path.GetFileName drops any directory part, so results and logs carry only the file
			// name.
			string normalizedDatabaseName = Path.GetFileName(databaseName);
			string repairedFilePath = $"{sourceFilePath}.recovered.{DateTime.Now:yyyyMMdd_HHmmss}";

			_logger.LORVENIAInfo("Database repair '{0}' started. Source '{1}' Target '{2}'", normalizedDatabaseName, sourceFilePath, repairedFilePath);

			DatabaseRepairResultModel result = TryRepairRootPageTypeBytes(normalizedDatabaseName, sourceFilePath, repairedFilePath);
			if (result.IsRepaired)
			{
				// The backup-file delete handler is given the new copy as its one exception, so
				// the copy survives the cleanup before the swap.
				_DatabaseMaintenanceBackupFilesDeleteHandler.DeleteBackupFilesExcept(new[] { result.RepairedFilePath });
				ReplaceDatabaseWithRepairedCopy(result);
				return result;
			}

			// A failed patch attempt may still have written its copy; it is removed so that only
			// the salvage output remains as a candidate.
			if (File.Exists(repairedFilePath))
			{
				File.Delete(repairedFilePath);
			}

			// The salvage file takes its own DateTime.Now stamp, which can differ from the stamp
			// in the recovered name.
			string salvagedFilePath = $"{sourceFilePath}.salvaged.{DateTime.Now:yyyyMMdd_HHmmss}";
			result = TrySalvageReadableTables(normalizedDatabaseName, sourceFilePath, salvagedFilePath);

			if (result.IsRepaired)
			{
				_DatabaseMaintenanceBackupFilesDeleteHandler.DeleteBackupFilesExcept(new[] { result.RepairedFilePath });
				ReplaceDatabaseWithRepairedCopy(result);
			}
			else if (File.Exists(salvagedFilePath))
			{
				File.Delete(salvagedFilePath);
			}

			// When both stages fail, the returned result carries the salvage message and
			// IsRepaired false.
			return result;
		}


		/// <summary>
		/// The original is renamed to a .corrupt. backup first and only then does the repaired copy
		/// take its path, so two files never claim the active path at once.
		/// </summary>
		private void ReplaceDatabaseWithRepairedCopy(DatabaseRepairResultModel result)
		{
			string activeFilePath = result.SourceFilePath;
			string repairedFilePath = result.RepairedFilePath;
			string backupFilePath = $"{activeFilePath}.corrupt.{DateTime.Now:yyyyMMdd_HHmmss}";

			try
			{
				File.Move(activeFilePath, backupFilePath);
				File.Move(repairedFilePath, activeFilePath);

				// The file is checked again at its active path; on failure it is set aside as the
				// repaired path plus .failed and the backup is moved back, leaving the original in
				// place and BackupFilePath null.
				if (!_DatabaseMaintenanceCheckHandler.CheckDatabaseFile(activeFilePath).IsOk)
				{
					DatabaseMaintenanceFileHelper.MoveIfExists(activeFilePath, repairedFilePath + ".failed");
					File.Move(backupFilePath, activeFilePath);

					result.IsRepaired = false;
					result.Message = "Repaired database replacement failed check. Original database restored.";
					return;
				}

				result.BackupFilePath = backupFilePath;
				// Once the copy is active, RepairedFilePath points to the active path, because the
				// copy's former name no longer exists.
				result.RepairedFilePath = activeFilePath;
				result.Message = $"{result.Message}; original database moved to {backupFilePath}; repaired database is active; device restart required";
				_logger.LORVENIAInfo("Database repair '{0}' replaced original database. Backup '{1}' Active '{2}'", result.DatabaseName, backupFilePath, activeFilePath);
			}
			catch (Exception ex)
			{
				// Any IO error in the moves lands here; rollback restores the backup only when the
				// active path is empty, so a file already moved into place is not overwritten.
				TryRollbackDatabaseReplacement(activeFilePath, backupFilePath);
				result.IsRepaired = false;
				result.Message = $"Replacing original database failed: {ex.Message}";
				_logger.LORVENIAFatal("Database repair '{0}' replace original failed", ex, result.DatabaseName);
			}
		}


		/// <summary>
		/// The backup is moved back only when the active file is missing and the backup exists; in
		/// any other state the files are left as they are.
		/// </summary>
		private static void TryRollbackDatabaseReplacement(string sourceFilePath, string backupFilePath)
		{
			if (!File.Exists(sourceFilePath) && File.Exists(backupFilePath))
			{
				File.Move(backupFilePath, sourceFilePath);
			}
		}


		/// <summary>
		/// Repairs the page type byte of root pages whose type does not match the
		/// <c>sqlite_master</c> object type, writing the patched bytes to a copy.
		/// A page is only patched when exactly one expected type ({13, 5} for tables /
		/// {10, 2} for indexes) differs from the current byte by a single bit.
		/// Anything else is skipped. The patched copy is checked afterwards.
		/// </summary>
		private DatabaseRepairResultModel TryRepairRootPageTypeBytes(string databaseName, string sourceFilePath, string repairedFilePath)
		{
			DatabaseRepairResultModel result = CreateRepairResult(databaseName, sourceFilePath, repairedFilePath);

			try
			{
				// Root pages come from sqlite_master through a read-only open, so this stage needs
				// a readable schema; an open or query failure ends in the catch below with
				// IsRepaired false.
				DatabaseMaintenanceRootPageModel[] rootPages = ReadRootPages(sourceFilePath);
				if (rootPages.Length == 0)
				{
					result.Message = "No root pages found";
					return result;
				}

				byte[] databaseBytes = File.ReadAllBytes(sourceFilePath);
				int pageSize = GetPageSize(databaseBytes);
				int patchCount = 0;

				foreach (DatabaseMaintenanceRootPageModel rootPage in rootPages)
				{
					// Pages are numbered from 1, so page N starts at (N-1)*pageSize; with
					// 4096-byte pages, root page 3 starts at offset 8192. Offsets past the end of
					// the file are skipped.
					int pageOffset = (rootPage.RootPage - 1) * pageSize;
					if (pageOffset < 0 || pageOffset >= databaseBytes.Length) continue;

					byte currentPageType = databaseBytes[pageOffset];
					byte? repairedPageType = GetRepairedPageType(rootPage.Type, currentPageType);
					if (repairedPageType == null) continue;

					// Patches go into the in-memory copy only; the source file is not written
					// here.
					databaseBytes[pageOffset] = repairedPageType.Value;
					patchCount++;
					_logger.LORVENIAWarn("Database repair '{0}' patched root page '{1}' ({2}) page type 0x{3} -> 0x{4}",
						databaseName, rootPage.Name, rootPage.RootPage.ToString(), currentPageType.ToString("X2"), repairedPageType.Value.ToString("X2"));
				}

				// With no patch there is nothing to test, so no file is written and the caller
				// moves on to salvage.
				if (patchCount == 0)
				{
					result.Message = "No safe root page type repair found";
					return result;
				}

				// WriteAllBytes creates or overwrites the recovered file, which is then judged by
				// the same check handler as the live database.
				File.WriteAllBytes(repairedFilePath, databaseBytes);
				DatabaseCheckResultModel checkResult = _DatabaseMaintenanceCheckHandler.CheckDatabaseFile(repairedFilePath);
				result.IsRepaired = checkResult.IsOk;
				result.Message = checkResult.IsOk ? "Recovered copy created and checked successfully" : "Recovered copy still failed check: " + checkResult.ErrorMessage;

				if (result.IsRepaired)
				{
					_logger.LORVENIAInfo("Database repair '{0}' succeeded. Recovered file '{1}'", databaseName, repairedFilePath);
				}
				else
				{
					_logger.LORVENIAWarn("Database repair '{0}' failed after patch. Recovered file '{1}' Result '{2}' Error '{3}'", databaseName, repairedFilePath, checkResult.CheckResult, checkResult.ErrorMessage);
				}
			}
			catch (Exception ex)
			{
				result.Message = ex.Message;
				_logger.LORVENIAFatal("Database repair '{0}' failed", ex, databaseName);
			}

			return result;
		}


		/// <summary>
		/// Last-resort recovery: copies every user table that still reads cleanly
		/// into a freshly created database file, using the tables' CREATE statements.
		/// Tables that cannot be read are skipped and reported in the result message.
		/// </summary>
		private DatabaseRepairResultModel TrySalvageReadableTables(string databaseName, string sourceFilePath, string salvagedFilePath)
		{
			DatabaseRepairResultModel result = CreateRepairResult(databaseName, sourceFilePath, salvagedFilePath);
			var copiedTables = new System.Collections.Generic.List<string>();

			try
			{
				DatabaseMaintenanceRootPageModel[] rootPages = ReadRootPages(sourceFilePath);
				// Only user tables are copied: entries of any other type and names starting with
				// sqlite_ in any case are left out.
				DatabaseMaintenanceRootPageModel[] tableRootPages = rootPages
					.Where(r => r.Type == "table")
					.Where(r => !r.Name.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase))
					.ToArray();

				// The source is opened read-only and the target with ReadWriteCreate, so the
				// salvage file is created when absent.
				using (var sourceConnection = DatabaseMaintenanceSqliteHelper.CreateReadOnlyConnection(sourceFilePath))
				using (var targetConnection = DatabaseMaintenanceSqliteHelper.CreateConnection(salvagedFilePath, Microsoft.Data.Sqlite.SqliteOpenMode.ReadWriteCreate))
				{
					sourceConnection.Open();
					targetConnection.Open();

					// All tables are written in one transaction on the target, committed once
					// after the loop.
					using (var transaction = targetConnection.BeginTransaction())
					{
						foreach (DatabaseMaintenanceRootPageModel tableRootPage in tableRootPages)
						{
							// A failing table is recorded as skipped and the loop goes on; rows it
							// inserted before the failure stay in the transaction.
							try
							{
								string createStatement = ReadCreateSql(sourceConnection, tableRootPage.Name);
								// Tables with no CREATE text are passed over without any entry in
								// the message.
								if (string.IsNullOrWhiteSpace(createStatement)) continue;

								DatabaseMaintenanceSqliteHelper.ExecuteNonQuery(targetConnection, createStatement, transaction);

								int copiedRows = CopyTableRows(sourceConnection, targetConnection, transaction, tableRootPage.Name);
								copiedTables.Add($"{tableRootPage.Name}: {copiedRows} rows copied");
							}
							catch (Exception tblEx)
							{
								copiedTables.Add($"{tableRootPage.Name}: skipped ({tblEx.Message})");
								_logger.LORVENIAWarn("Database salvage '{0}' table '{1}' skipped. Error '{2}'", databaseName, tableRootPage.Name, tblEx.Message);
							}
						}

						transaction.Commit();
					}
				}

				DatabaseCheckResultModel checkResult = _DatabaseMaintenanceCheckHandler.CheckDatabaseFile(salvagedFilePath);
				result.IsRepaired = checkResult.IsOk;
				// The message joins the per-table entries and the check outcome; for two tables it
				// reads like "A: 5 rows copied; B: skipped (reason); check ok".
				result.Message = string.Join("; ", copiedTables) + (checkResult.IsOk ? "; check ok" : "; check failed");

				if (result.IsRepaired)
				{
					_logger.LORVENIAInfo("Database salvage '{0}' created. File '{1}'", databaseName, salvagedFilePath);
				}
			}
			catch (Exception ex)
			{
				result.Message = ex.Message;
				_logger.LORVENIAFatal("Database salvage '{0}' failed", ex, databaseName);
			}

			return result;
		}


		/// <summary>
		/// Rows with rootpage 0, such as views and triggers, are excluded, and the rest come back
		/// in ascending root page order; an empty schema gives an empty array.
		/// </summary>
		private DatabaseMaintenanceRootPageModel[] ReadRootPages(string databaseFilePath)
		{
			var result = new System.Collections.Generic.List<DatabaseMaintenanceRootPageModel>();

			using (var connection = DatabaseMaintenanceSqliteHelper.CreateReadOnlyConnection(databaseFilePath))
			{
				connection.Open();

				using (var command = connection.CreateCommand())
				{
					command.CommandText = "SELECT name, type, rootpage FROM sqlite_master WHERE rootpage > 0 ORDER BY rootpage;";
					using (var reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							result.Add(new DatabaseMaintenanceRootPageModel
							{
								Name = reader.GetString(0),
								Type = reader.GetString(1),
								RootPage = reader.GetInt32(2)
							});
						}
					}
				}
			}

			return result.ToArray();
		}


		private static int GetPageSize(byte[] databaseBytes)
		{
			// The page size is the big-endian 16-bit value at header offsets 16 and 17, so bytes
			// 0x10 and 0x00 give 4096. The SQLite format stores 65536 as 1. Files shorter than the
			// 100-byte header, or with size 0, throw InvalidDataException.
			if (databaseBytes == null || databaseBytes.Length < 100) throw new InvalidDataException("SQLite header too small");

			int pageSize = (databaseBytes[16] << 8) + databaseBytes[17];
			if (pageSize == 0) throw new InvalidDataException("SQLite header page size is invalid");
			if (pageSize == 1) return 65536;
			return pageSize;
		}


		private static byte? GetRepairedPageType(string objectType, byte currentPageType)
		{
			// SQLite b-tree page types are 13 (leaf table), 5 (interior table), 10 (leaf index)
			// and 2 (interior index); any object type other than index is treated as a table.
			byte[] expectedTypes = objectType == "index" ? new byte[] { 10, 2 } : new byte[] { 13, 5 };
			// A byte that is already valid for its object type is left alone.
			if (expectedTypes.Contains(currentPageType)) return null;

			// A table root page holding 12 differs from 13 by one bit (12^13=1) and from 5 by two
			// bits (12^5=9), so 13 is chosen; a byte more than one bit away from both types
			// returns null.
			byte[] candidates = expectedTypes.Where(t => CountBits((byte)(t ^ currentPageType)) == 1).ToArray();
			if (candidates.Length != 1) return null;

			return candidates[0];
		}


		private static int CountBits(byte value)
		{
			// Set bits are counted by adding the low bit and shifting right; 9 (binary 1001) gives
			// 2.
			int count = 0;
			while (value != 0)
			{
				count += value & 1;
				value >>= 1;
			}

			return count;
		}


		private static string ReadCreateSql(Microsoft.Data.Sqlite.SqliteConnection connection, string tableName)
		{
			using (var cmd = connection.CreateCommand())
			{
				// The table name is passed as a parameter, so it needs no quoting here.
				cmd.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name;";
				cmd.Parameters.AddWithValue("@name", tableName);
				object result = cmd.ExecuteScalar();
				// Convert.ToString turns null or DBNull into an empty string, which the caller
				// treats as having no statement.
				return Convert.ToString(result);
			}
		}


		private static int CopyTableRows(Microsoft.Data.Sqlite.SqliteConnection sourceConnection, Microsoft.Data.Sqlite.SqliteConnection targetConnection, Microsoft.Data.Sqlite.SqliteTransaction transaction, string tableName)
		{
			int copiedRows = 0;

			using (var selectCommand = sourceConnection.CreateCommand())
			{
				selectCommand.CommandText = $"SELECT * FROM {DatabaseMaintenanceSqliteHelper.QuoteIdentifier(tableName)};";

				using (var reader = selectCommand.ExecuteReader())
				{
					// Column names come from the SELECT * reader and parameters are named by
					// position, so columns Id and Name map to @p0 and @p1.
					string[] columnNames = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
					string[] parameterNames = Enumerable.Range(0, columnNames.Length).Select(i => $"@p{i}").ToArray();
					string insertStatement = $"INSERT INTO {DatabaseMaintenanceSqliteHelper.QuoteIdentifier(tableName)} ({String.Join(",", columnNames.Select(DatabaseMaintenanceSqliteHelper.QuoteIdentifier))}) VALUES ({String.Join(",", parameterNames)});";

					using (var insertCommand = targetConnection.CreateCommand())
					{
						insertCommand.Transaction = transaction;
						insertCommand.CommandText = insertStatement;

						// Parameters are created once and only their values change per row, so one
						// INSERT command serves the whole table; an empty table returns 0.
						foreach (string parameterName in parameterNames)
						{
							insertCommand.Parameters.Add(new Microsoft.Data.Sqlite.SqliteParameter(parameterName, value: null));
						}

						while (reader.Read())
						{
							for (int i = 0; i < columnNames.Length; i++)
							{
								// Database nulls are passed on as DBNull.Value, so NULL columns
								// stay NULL in the copy.
								insertCommand.Parameters[i].Value = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
							}

							insertCommand.ExecuteNonQuery();
							copiedRows++;
						}
					}
				}
			}

			return copiedRows;
		}


		/// <summary>
		/// Every attempt starts as not repaired with no backup path; the stages and the swap fill
		/// in the message and flags.
		/// </summary>
		private static DatabaseRepairResultModel CreateRepairResult(string databaseName, string sourceFilePath, string repairedFilePath)
		{
			return new DatabaseRepairResultModel()
			{
				DatabaseName = databaseName,
				SourceFilePath = sourceFilePath,
				RepairedFilePath = repairedFilePath,
				BackupFilePath = null,
				IsRepaired = false
			};
		}


		/// <summary>
		/// The logger comes from the entry assembly's log4net repository under the service logger
		/// name and is shared by all instances.
		/// </summary>
		private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameService);
	}
}
