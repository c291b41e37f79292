using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace LORVENIA.Base.Service.DBContext.Interceptors;

/// <summary>
/// Setzt beim Öffnen einer schreibbaren Verbindung PRAGMA synchronous=FULL.
/// </summary>
internal sealed class SqlitePragmaInterceptor : DbConnectionInterceptor
{
    public override void ConnectionOpened(DbConnection connection, ConnectionEndEventData eventData)
    {
        // A read-only connection is skipped because it never writes, so it gets no sync setting.
        if (!IsReadOnly(connection))
        {
            ExecutePragmas(connection);
        }

        base.ConnectionOpened(connection, eventData);
    }

    public override async Task ConnectionOpenedAsync(DbConnection connection, ConnectionEndEventData eventData, CancellationToken cancellationToken = default)
    {
        if (!IsReadOnly(connection))
        {
            await ExecutePragmasAsync(connection, cancellationToken).ConfigureAwait(false);
        }

        await base.ConnectionOpenedAsync(connection, eventData, cancellationToken).ConfigureAwait(false);
    }

    private static bool IsReadOnly(DbConnection connection)
    {
        if (connection is not SqliteConnection sqliteConnection) return false;

        // Mode is parsed again from the connection string, since the connection itself does not
        // expose it as a property.
        var builder = new SqliteConnectionStringBuilder(sqliteConnection.ConnectionString);
        return builder.Mode == SqliteOpenMode.ReadOnly;
    }

    private static void ExecutePragmas(DbConnection connection)
    {
        using var command = connection.CreateCommand();
        // synchronous holds only per connection, so every newly opened connection must set it
        // again.
        command.CommandText = "PRAGMA synchronous=FULL;";
        command.ExecuteNonQuery();
    }

    private static async Task ExecutePragmasAsync(DbConnection connection, CancellationToken cancellationToken)
    {
        using var command = connection.CreateCommand();
        command.CommandText = "PRAGMA synchronous=FULL;";
        await command.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
    }
}
