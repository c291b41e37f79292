/*
 * Full backup contract: Backup yields a BackupFile that Restore accepts, uploads are written
 * asynchronously through WriteRestoreFile, and RestoreFromFile restores from a file path.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System.IO;
using System.Threading.Tasks;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Funktionen für Komplettsicherung
    /// </summary>
    public interface IBackupRestoreService
    {
        BackupFile Backup();
        bool Restore(BackupFile backupFile);

        bool RestoreFromFile(string restoreFilePath);

        Task<string> WriteRestoreFile(Stream uploadStream, string uploadFilename);
    }
}
