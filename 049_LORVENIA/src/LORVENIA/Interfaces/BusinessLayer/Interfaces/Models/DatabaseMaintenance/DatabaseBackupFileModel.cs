/*
 * Describes one database backup file by name, full path and size in bytes, held as a long so large
 * files fit.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance
{
    public class DatabaseBackupFileModel
    {
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public long SizeBytes { get; set; }
    }
}
