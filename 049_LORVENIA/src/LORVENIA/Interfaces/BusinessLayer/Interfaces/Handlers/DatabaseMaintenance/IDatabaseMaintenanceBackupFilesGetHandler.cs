/*
 * Declares one parameterless call that returns the database backup files as an array of
 * DatabaseBackupFileModel.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance
{
    public interface IDatabaseMaintenanceBackupFilesGetHandler
    {
        DatabaseBackupFileModel[] GetBackupFiles();
    }
}
