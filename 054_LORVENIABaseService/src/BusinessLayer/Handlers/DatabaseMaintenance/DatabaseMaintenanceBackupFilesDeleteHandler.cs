/*
 * Deletes the database backup files that DatabaseMaintenanceFileHelper.GetBackupFilePaths lists
 * for the configured model, either all of them or all except a set of paths the caller chooses.
 * Both public methods run the same private loop, add enter and leave trace logging, and log a
 * fatal entry before rethrowing whatever escapes. The loop does not stop at a file that fails to
 * delete: it logs the failure and moves on, and only after every path has been tried does it throw
 * one IOException naming all the files that failed, so a partial failure still removes every file
 * it can.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.DatabaseMaintenance
{
    /// <inheritdoc cref="IDatabaseMaintenanceBackupFilesDeleteHandler"/>
    [ExcludeFromCodeCoverage]
    public class DatabaseMaintenanceBackupFilesDeleteHandler : IDatabaseMaintenanceBackupFilesDeleteHandler
    {
        /// <summary>
        /// Static, so all instances share it; the logger is resolved from the entry assembly and
        /// the service logger name.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IModelConfiguration _Configuration;

        /// <summary>
        /// ctor with ModelConfiguration
        /// </summary>
        public DatabaseMaintenanceBackupFilesDeleteHandler(IModelConfiguration configuration)
        {
            // Kept for every later delete call, because the backup paths are looked up from it
            // each time rather than cached.
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public void DeleteBackupFiles()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DatabaseMaintenanceBackupFilesDeleteHandler), nameof(DeleteBackupFiles));
            try
            {
                InternalDeleteBackupFiles();
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("Database maintenance backup files delete failed.", exc);
                throw;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DatabaseMaintenanceBackupFilesDeleteHandler), nameof(DeleteBackupFiles));
            }
        }

        /// <summary>
        /// A null array or blank entries are allowed here, since InternalDeleteBackupFiles cleans
        /// both before use.
        /// </summary>
        public void DeleteBackupFilesExcept(string[] preservedFilePaths)
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DatabaseMaintenanceBackupFilesDeleteHandler), nameof(DeleteBackupFilesExcept));
            try
            {
                InternalDeleteBackupFiles(preservedFilePaths);
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("Database maintenance backup files delete failed.", exc);
                throw;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DatabaseMaintenanceBackupFilesDeleteHandler), nameof(DeleteBackupFilesExcept));
            }
        }

        private void InternalDeleteBackupFiles()
        {
            // With an empty preserve list nothing matches in the skip check, so every listed
            // backup file is deleted.
            InternalDeleteBackupFiles(Array.Empty<string>());
        }

        private void InternalDeleteBackupFiles(string[] preservedFilePaths)
        {
            preservedFilePaths ??= Array.Empty<string>();
            // Blank entries are dropped so they never reach GetFullPath, and the rest are made
            // absolute so that a relative and an absolute spelling of the same file compare equal
            // against the listed paths.
            var preservedFullFilePaths = preservedFilePaths.Where(p => !string.IsNullOrWhiteSpace(p)).Select(Path.GetFullPath).ToArray();

            var failedFiles = new List<string>();
            foreach (var filePath in DatabaseMaintenanceFileHelper.GetBackupFilePaths(_Configuration))
            {
                // Case is ignored, so a preserved "C:\Backup\DB1.BAK" keeps the listed
                // "c:\backup\db1.bak"; both sides go through GetFullPath first.
                if (preservedFullFilePaths.Contains(Path.GetFullPath(filePath), StringComparer.OrdinalIgnoreCase))
                    continue;

                try
                {
                    // File.Delete does not throw for a file that is already gone, so a file
                    // removed between listing and deleting counts as deleted.
                    File.Delete(filePath);
                    _logger.LORVENIAInfo("Database maintenance backup file '{0}' deleted.", Path.GetFileName(filePath));
                }
                catch (Exception exc)
                {
                    // Only the file name is collected, and the loop continues with the next path.
                    failedFiles.Add(Path.GetFileName(filePath));
                    _logger.LORVENIAFatal("Database maintenance backup file '{0}' delete failed.", exc, Path.GetFileName(filePath));
                }
            }

            // The message joins the names, for example "...could not be deleted: a.bak, b.bak",
            // and DeleteBackupFiles logs it as fatal again before rethrowing.
            if (failedFiles.Count > 0)
                throw new IOException("Database maintenance backup files could not be deleted: " + string.Join(", ", failedFiles));
        }
    }
}
