/*
 * Declares database checks. CheckDatabases returns an array of DatabaseCheckResultModel, and
 * CheckDatabaseFile checks the single file at the given path and returns one result.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance
{
    public interface IDatabaseMaintenanceCheckHandler
    {
        DatabaseCheckResultModel[] CheckDatabases();

        DatabaseCheckResultModel CheckDatabaseFile(string databaseFilePath);
    }
}
