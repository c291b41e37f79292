/*
 * Builds SQLite connections for database maintenance and runs SQL on them. Every connection it
 * creates has pooling switched off, so disposing one releases the database file instead of keeping
 * it in a pool.
 */
using Microsoft.Data.Sqlite;

namespace LORVENIA.Base.Service.Helpers.DatabaseMaintenance;

internal static class DatabaseMaintenanceSqliteHelper
{
    public static SqliteConnection CreateReadOnlyConnection(string databaseFilePath)
    {
        // ReadOnly mode does not create a missing file; opening a path that does not exist fails.
        return new SqliteConnection(new SqliteConnectionStringBuilder
        {
            DataSource = databaseFilePath,
            Mode = SqliteOpenMode.ReadOnly,
            Pooling = false
        }.ToString());
    }

    public static SqliteConnection CreateConnection(string databaseFilePath,
        SqliteOpenMode mode = SqliteOpenMode.ReadWriteCreate)
    {
        return new SqliteConnection(new SqliteConnectionStringBuilder
        {
            DataSource = databaseFilePath,
            Mode = mode,
            Pooling = false
        }.ToString());
    }

    public static void ExecuteNonQuery(SqliteConnection connection, string sql,
        SqliteTransaction? transaction = null)
    {
        using SqliteCommand command = connection.CreateCommand();
        command.Transaction = transaction;
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Wraps the name in double quotes and doubles any inner quote, so my"table becomes "my""table"
    /// and reads as one identifier in SQL text.
    /// </summary>
    public static string QuoteIdentifier(string identifier)
    {
        return "\"" + identifier.Replace("\"", "\"\"") + "\"";
    }
}
