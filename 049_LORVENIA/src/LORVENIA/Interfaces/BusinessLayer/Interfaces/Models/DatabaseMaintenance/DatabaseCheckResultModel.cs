/*
 * Outcome of checking one database file: whether it exists, whether the check passed, the raw
 * check output and any error text.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance
{
    public class DatabaseCheckResultModel
    {
        public string DatabaseName { get; set; }
        public string DatabaseFilePath { get; set; }
        public bool Exists { get; set; }
        public bool IsOk { get; set; }
        public string CheckResult { get; set; }
        public string ErrorMessage { get; set; }
    }
}
