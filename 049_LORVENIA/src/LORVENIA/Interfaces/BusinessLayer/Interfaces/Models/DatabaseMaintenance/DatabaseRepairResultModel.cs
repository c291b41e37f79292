/*
 * Outcome of repairing one database: the source, repaired and backup file paths, a success flag
 * and a message for the caller.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance
{
    public class DatabaseRepairResultModel
    {
        public string DatabaseName { get; set; }
        public string SourceFilePath { get; set; }
        public string RepairedFilePath { get; set; }
        public string BackupFilePath { get; set; }
        public bool IsRepaired { get; set; }
        public string Message { get; set; }
    }
}
