/*
 * Gathers the search patterns, file-name markers and timestamp format for database maintenance
 * files; the markers match the suffixes the repair handler appends, and the backup pattern
 * "*.sqlite.*" matches such suffixed names.
 */
namespace LORVENIA.Base.Service.Helpers.DatabaseMaintenance
{
	public static class DatabaseMaintenanceFileConst
	{
		public const string SqliteDatabaseSearchPattern = "*.sqlite";
		public const string SqliteBackupSearchPattern = "*.sqlite.*";

		public const string CorruptFileMarker = ".corrupt.";
		public const string RecoveredFileMarker = ".recovered.";
		public const string SalvagedFileMarker = ".salvaged.";
		public const string FailedFileMarker = ".failed";

		public const string BackupTimestampFormat = "yyyyMMdd_HHmmss";
		public const string BackupZipFileNamePattern = "LORVENIA_DatabaseBackupFiles_{0}_{1}_{2}_.zip";
	}
}
