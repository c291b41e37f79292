/*
 * Declares deleting database backup files, either all of them or all except the paths given in
 * preservedFilePaths.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance
{
    public interface IDatabaseMaintenanceBackupFilesDeleteHandler
    {
        void DeleteBackupFiles();

        void DeleteBackupFilesExcept(string[] preservedFilePaths);
    }
}
