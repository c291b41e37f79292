/*
 * Lists the backup files for the configured model as DatabaseBackupFileModel entries carrying the
 * file name, full path and size in bytes. GetBackupFiles wraps the private query with enter and
 * leave trace logging and logs a fatal entry before rethrowing any error. The paths come from the
 * same DatabaseMaintenanceFileHelper.GetBackupFilePaths call that the delete handler uses, so both
 * handlers see the same set of files.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Helpers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers.DatabaseMaintenance
{
    /// <inheritdoc cref="IDatabaseMaintenanceBackupFilesGetHandler"/>
    [ExcludeFromCodeCoverage]
    public class DatabaseMaintenanceBackupFilesGetHandler : IDatabaseMaintenanceBackupFilesGetHandler
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
        private readonly IModelConfiguration _Configuration;

        /// <summary>
        /// ctor with ModelConfiguration
        /// </summary>
        public DatabaseMaintenanceBackupFilesGetHandler(IModelConfiguration configuration)
        {
            // The configuration is read on every call, so the list always reflects the current
            // files on disk.
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }

        public DatabaseBackupFileModel[] GetBackupFiles()
        {
            _logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(DatabaseMaintenanceBackupFilesGetHandler), nameof(GetBackupFiles));
            try
            {
                return InternalGetBackupFiles();
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("Database maintenance backup files get failed.", exc);
                throw;
            }
            finally
            {
                _logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(DatabaseMaintenanceBackupFilesGetHandler), nameof(GetBackupFiles));
            }
        }

        private DatabaseBackupFileModel[] InternalGetBackupFiles()
        {
            // ToArray forces the lazy query to run inside GetBackupFiles' try block, so errors
            // such as a file that disappears before FileInfo.Length reads its size are logged
            // there; for example, "backups\db1.bak" becomes FileName "db1.bak" with FilePath as
            // the absolute path.
            return DatabaseMaintenanceFileHelper.GetBackupFilePaths(_Configuration)
                                                .Select(f => new FileInfo(f))
                                                .Select(f => new DatabaseBackupFileModel
                                                {
                                                    FileName = f.Name,
                                                    FilePath = f.FullName,
                                                    SizeBytes = f.Length
                                                })
                                                .ToArray();
        }
    }
}
