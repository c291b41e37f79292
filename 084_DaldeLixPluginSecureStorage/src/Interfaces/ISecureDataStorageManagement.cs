using System;

namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Interface to perform backup operations on the SecureDataStore
    /// </summary>
    public interface ISecureDataStorageManagement
    {
        /// <summary>
        /// Sets the type of the backup.
        /// </summary>
        /// <param name="backupType">Type of the backup.</param>
        /// <param name="backupInterval">The backup interval.</param>
        void SetBackupType(BackupType backupType, int backupInterval = 0);

        /// <summary>
        /// Sets the type of the backup.
        /// </summary>
        /// <param name="backupType">Type of the backup.</param>
        /// <param name="backupInterval">The backup interval.</param>
        void SetBackupType(BackupType backupType, TimeSpan backupInterval);
        /// <summary>
        /// Restores the database from backup.
        /// </summary>
        /// <returns></returns>
        bool RestoreDatabaseFromBackup();
        /// <summary>
        /// Rollbacks the database.
        /// </summary>
        /// <returns></returns>
        bool RollbackDatabase();
        /// <summary>
        /// Finalizes the restore database.
        /// </summary>
        /// <returns></returns>
        bool FinalizeRestoreDatabase();
    }
}
