/*
 * Lists the SQLite database files and the repair copies found in the configured data directory,
 * and resolves a requested database name to one of those files. Both listings search only the top
 * level of the directory. Both return an empty array when the directory does not exist and sort
 * ordinally, so callers get a culture-independent order. GetValidatedDatabaseFilePath builds on
 * GetDatabaseFilePaths, so it accepts a name only if that listing contains it.
 */
using System;
using System.IO;
using System.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Base.Service.Helpers.DatabaseMaintenance
{
	/// <summary>
	/// The SQLite database files in the data directory and the copies the repair handler leaves
	/// beside them (".corrupt.", ".recovered.", ".salvaged.", ".failed").
	/// </summary>
	public static class DatabaseMaintenanceFileHelper
	{
		public static string[] GetDatabaseFilePaths(IModelConfiguration configuration)
		{
			if (configuration == null) throw new ArgumentNullException(nameof(configuration));
			if (!Directory.Exists(configuration.DataDirPath)) return Array.Empty<string>();

			// Only names ending in .sqlite (case-insensitive) are kept, whatever else the search
			// pattern lets through.
			return Directory.GetFiles(configuration.DataDirPath, DatabaseMaintenanceFileConst.SqliteDatabaseSearchPattern, SearchOption.TopDirectoryOnly)
				.Where(f => f.EndsWith(".sqlite", StringComparison.OrdinalIgnoreCase))
				.OrderBy(f => f, StringComparer.Ordinal)
				.ToArray();
		}

		public static string[] GetBackupFilePaths(IModelConfiguration configuration)
		{
			if (configuration == null) throw new ArgumentNullException(nameof(configuration));
			if (!Directory.Exists(configuration.DataDirPath)) return Array.Empty<string>();

			// A file counts as a backup when its name contains the corrupt, recovered or salvaged
			// marker anywhere, or ends with the failed marker. All tests ignore case and look at
			// the file name only, never at the directory part.
			return Directory.GetFiles(configuration.DataDirPath, DatabaseMaintenanceFileConst.SqliteBackupSearchPattern, SearchOption.TopDirectoryOnly)
				.Where(f => Path.GetFileName(f).Contains(DatabaseMaintenanceFileConst.CorruptFileMarker, StringComparison.OrdinalIgnoreCase)
						 || Path.GetFileName(f).Contains(DatabaseMaintenanceFileConst.RecoveredFileMarker, StringComparison.OrdinalIgnoreCase)
						 || Path.GetFileName(f).Contains(DatabaseMaintenanceFileConst.SalvagedFileMarker, StringComparison.OrdinalIgnoreCase)
						 || Path.GetFileName(f).EndsWith(DatabaseMaintenanceFileConst.FailedFileMarker, StringComparison.OrdinalIgnoreCase))
				.OrderBy(f => f, StringComparer.Ordinal)
				.ToArray();
		}

		/// <summary>
		/// The path of the database file of that name in the data directory; only a plain file name
		/// of an existing database is accepted.
		/// </summary>
		public static string GetValidatedDatabaseFilePath(IModelConfiguration configuration, string databaseName)
		{
			if (string.IsNullOrWhiteSpace(databaseName)) throw new ArgumentNullException(nameof(databaseName));

			// Any directory part of the requested name is stripped, so "../x.sqlite" is looked up
			// as "x.sqlite" in the data directory listing.
			string fileName = Path.GetFileName(databaseName);
			// The match ignores case. If two files differ only in case, the first one in ordinal
			// order wins.
			string filePath = GetDatabaseFilePaths(configuration)
				.FirstOrDefault(f => string.Equals(Path.GetFileName(f), fileName, StringComparison.OrdinalIgnoreCase));

			// A missing data directory also ends here, because the listing is then empty.
			return filePath ?? throw new FileNotFoundException($"Database '{fileName}' not found.", fileName);
		}

		public static void MoveIfExists(string sourceFilePath, string destinationFilePath)
		{
			if (File.Exists(sourceFilePath))
			{
				// The destination is overwritten if it exists. A missing source is skipped without
				// an error.
				File.Move(sourceFilePath, destinationFilePath, true);
			}
		}
	}
}
