/*
 * Puts an EF Core SQLite database into rollback-journal mode with full synchronous writes. It
 * opens the connection only if it was closed and closes it again in finally, so a connection the
 * caller already opened stays open.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace LORVENIA.Base.Service.Extensions;

/// <summary>
/// Contains extension methods for database facade
/// </summary>
public static class DatabaseFacadeExtension
{
    /// <summary>
    /// Ensures the SQLite database is configured for physical .sqlite + .sqlite-journal files instead of .sqlite-wal/.sqlite-shm files.
    /// </summary>
    /// <param name="database"><see cref="DatabaseFacade"/></param>
    public static void EnsureRollbackJournalMode(this DatabaseFacade database)
    {
        var connection = database.GetDbConnection();
        var openedHere = connection.State != System.Data.ConnectionState.Open;

        try
        {
            if (openedHere) database.OpenConnection();

            using (var command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA journal_mode=DELETE;";
                // journal_mode answers with the mode now in effect, so reading it back shows
                // whether the switch held; an in-memory database, for example, answers 'memory'
                // and the check below throws.
                var journalMode = Convert.ToString(command.ExecuteScalar());
                if (!string.Equals(journalMode, "delete", StringComparison.OrdinalIgnoreCase))
                    throw new InvalidOperationException("SQLite journal_mode DELETE could not be enabled. Current journal_mode is '" + journalMode + "'.");
            }

            using (var command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA synchronous=FULL;";
                command.ExecuteNonQuery();
            }
        }
        finally
        {
            if (openedHere) database.CloseConnection();
        }
    }
}
