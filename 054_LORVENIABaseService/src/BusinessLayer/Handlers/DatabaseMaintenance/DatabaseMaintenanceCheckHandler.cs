using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.DatabaseMaintenance
{
    /// <inheritdoc cref="IDatabaseMaintenanceCheckHandler"/>
    [ExcludeFromCodeCoverage]
    public class DatabaseMaintenanceCheckHandler : IDatabaseMaintenanceCheckHandler
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IModelConfiguration _Configuration;

        /// <summary>
        /// ctor with ModelConfiguration
        /// </summary>
        public DatabaseMaintenanceCheckHandler(IModelConfiguration configuration)
        {
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        /// <summary>
        /// Returns one result per listed path, in the helper's order; failed checks are included in
        /// the array, not dropped.
        /// </summary>
        public DatabaseCheckResultModel[] CheckDatabases()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DatabaseMaintenanceCheckHandler), nameof(CheckDatabases));
            try
            {
                return InternalCheckDatabases();
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("Database maintenance check failed.", exc);
                throw;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DatabaseMaintenanceCheckHandler), nameof(CheckDatabases));
            }
        }

        public DatabaseCheckResultModel CheckDatabaseFile(string databaseFilePath)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} DatabaseFilePath '{2}' ...", nameof(DatabaseMaintenanceCheckHandler), nameof(CheckDatabaseFile), databaseFilePath);

            // Null, empty and whitespace-only paths are rejected before the try block, so this
            // exception is neither logged as fatal nor followed by the leave trace.
            if (string.IsNullOrWhiteSpace(databaseFilePath))
            {
                throw new ArgumentNullException(nameof(databaseFilePath));
            }

            try
            {
                return InternalCheckDatabaseFile(databaseFilePath);
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("Database maintenance check database file '{0}' failed.", exc, databaseFilePath);
                throw;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1} DatabaseFilePath '{2}'", nameof(DatabaseMaintenanceCheckHandler), nameof(CheckDatabaseFile), databaseFilePath);
            }
        }

        private DatabaseCheckResultModel[] InternalCheckDatabases()
        {
            var result = new List<DatabaseCheckResultModel>();

            // Each file is checked in turn over its own connection; a failure in one file is
            // stored in its result and the loop goes on.
            foreach (var databaseFilePath in DatabaseMaintenanceFileHelper.GetDatabaseFilePaths(_Configuration))
            {
                var checkResult = InternalCheckDatabaseFile(databaseFilePath);
                result.Add(checkResult);
                // The info or warning entry is the only per-file log for a sweep; a single-file
                // check logs nothing about its outcome.
                if (checkResult.IsOk)
                {
                    _logger.LORVENIAInfo("Database check '{0}' ok. Result '{1}'", checkResult.DatabaseName, checkResult.CheckResult);
                }
                else
                {
                    _logger.LORVENIAWarn("Database check '{0}' failed. Result '{1}' Error '{2}'", checkResult.DatabaseName, checkResult.CheckResult, checkResult.ErrorMessage);
                }
            }

            return result.ToArray();
        }

        private DatabaseCheckResultModel InternalCheckDatabaseFile(string databaseFilePath)
        {
            // IsOk starts false, so every early return and every caught error reports the file as
            // not OK.
            var result = new DatabaseCheckResultModel
            {
                DatabaseName = Path.GetFileName(databaseFilePath),
                DatabaseFilePath = databaseFilePath,
                Exists = File.Exists(databaseFilePath),
                IsOk = false
            };

            // A missing file is reported without opening a connection, and CheckResult stays null.
            if (!result.Exists)
            {
                result.ErrorMessage = "Database file not found";
                return result;
            }

            try
            {
                using var connection = DatabaseMaintenanceSqliteHelper.CreateConnection(databaseFilePath, Microsoft.Data.Sqlite.SqliteOpenMode.ReadWrite);
                connection.Open();

                using var command = connection.CreateCommand();
                // quick_check returns a single row "ok" when it finds no problems; otherwise it
                // returns rows describing problems, and ExecuteScalar keeps only the first of
                // them.
                command.CommandText = "PRAGMA quick_check;";
                result.CheckResult = Convert.ToString(command.ExecuteScalar());
                // Only a first row equal to "ok", ignoring case, counts as healthy; any other text
                // leaves IsOk false but keeps the text in CheckResult.
                result.IsOk = string.Equals(result.CheckResult, "ok", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception exc)
            {
                // The message is stored and the result is returned normally, so open and query
                // errors never reach the public methods.
                result.ErrorMessage = exc.Message;
            }

            return result;
        }
    }
}
