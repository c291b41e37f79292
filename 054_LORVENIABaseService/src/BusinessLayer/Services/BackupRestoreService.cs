/*
 * Backs up and restores the device's data files as a zip archive. Backup copies the named database
 * files and every file in the VPN config folder into a random directory under DataDirPath/Temp,
 * adds a text file holding the running firmware version, and returns the zipped bytes. Restore
 * runs in a fixed order: extract the archive into a temp directory, reject archives from a newer
 * firmware, migrate the extracted databases in place, stop the device controller, swap in the
 * databases with ".old" copies for rollback, copy the VPN files, then restart the controller.
 * Every temp directory comes from CreateRandomTempDirectory and is removed by DeleteDirectory.
 * WriteRestoreFile stores an upload on disk and returns a path that RestoreFromFile can take.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Failures inside Backup and Restore are logged and then rethrown as a BusinessLayerException
    /// with a generic resource message, so callers never see the underlying exception.
    /// </summary>
    public class BackupRestoreService : LORVENIA.Interfaces.BusinessLayer.Interfaces.IBackupRestoreService
    {
        //Referenzen:
        private readonly IModelConfiguration _Configuration;
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly IDevicecontrollerBaseService _DevicecontrollerBaseService;
        private readonly ISystemInfoService _SystemInfoService;
        private readonly Interfaces.IDevicecontrollerConfigurationDBContextFactory _DevicecontrollerConfigurationDBContextFactory;
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.TC.ITuercontrollerConfigurationDBContextHelperService _TcConfigurationDBContextMigrationService;
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT.IZeiterfassungscontrollerDBContextHelperService _ZtDBContextMigrationService;
        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.IVpnService _VpnService;

        //Konfiguration:
        private static readonly string _firmwareVersionFilename = "firmwareversion.txt";
        private static readonly string _tempDirname = "Temp";
        private static readonly string _backupFilename = "BackupLORVENIA_{0}_{1}_{2}_.zip";     //Param1: Datum   Param2:DeviceType Param3: SerienNr

        //Intern:
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

        /// <summary>
        /// Compared against extensions after ToLowerInvariant, so "Backup.ZIP" is accepted just
        /// like "backup.zip".
        /// </summary>
        private readonly string[] _PermittedExtensions = new string[] { ".zip" };

        /// <summary>
        /// All nine dependencies are required; any null argument throws ArgumentNullException
        /// before the service can be used.
        /// </summary>
        public BackupRestoreService(IModelConfiguration configuration,
                                    IDeviceIdentityService deviceIdentityService,
                                    IRestartRequiredService restartRequiredService,
                                    IDevicecontrollerBaseService devicecontrollerBaseService,
                                    ISystemInfoService systemInfoService,
                                    Interfaces.IDevicecontrollerConfigurationDBContextFactory devicecontrollerConfigurationDBContextFactory,
                                    LORVENIA.Interfaces.BusinessLayer.Interfaces.TC.ITuercontrollerConfigurationDBContextHelperService tuercontrollerConfigurationDBContextMigrationService,
                                    LORVENIA.Interfaces.BusinessLayer.Interfaces.ZT.IZeiterfassungscontrollerDBContextHelperService zeiterfassungscontrollerDBContextMigrationService,
                                    LORVENIA.Interfaces.BusinessLayer.Interfaces.IVpnService vpnService)
        {
            _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            _DeviceIdentityService = deviceIdentityService ?? throw new ArgumentNullException(nameof(deviceIdentityService));
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
            _DevicecontrollerBaseService = devicecontrollerBaseService ?? throw new ArgumentNullException(nameof(devicecontrollerBaseService));
            _SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));
            _DevicecontrollerConfigurationDBContextFactory = devicecontrollerConfigurationDBContextFactory ?? throw new ArgumentNullException(nameof(devicecontrollerConfigurationDBContextFactory));
            _TcConfigurationDBContextMigrationService = tuercontrollerConfigurationDBContextMigrationService ?? throw new ArgumentNullException(nameof(tuercontrollerConfigurationDBContextMigrationService));
            _ZtDBContextMigrationService = zeiterfassungscontrollerDBContextMigrationService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerDBContextMigrationService));
            _VpnService = vpnService ?? throw new ArgumentNullException(nameof(vpnService));
        }

        #region IBackupRestoreService

        public BackupFile Backup()
        {
            try
            {
                // The two base files are always backed up. The TC and ZT configuration files are
                // added only when the device reports that feature, so the archive content depends
                // on the device.
                var filesToBackup = new List<string> {
                    Path.Combine(_Configuration.DataDirPath, ModelConfiguration.LORVENIAConfigDatabaseName),
                    Path.Combine(_Configuration.DataDirPath, ModelConfiguration.EreignisDatabaseName)
                };

                if (_DeviceIdentityService.IsTCAvailable())
                    filesToBackup.Add(Path.Combine(_Configuration.DataDirPath, _Configuration.TC.KonfigurationDatabaseName));

                if (_DeviceIdentityService.IsZTAvailable())
                    filesToBackup.Add(Path.Combine(_Configuration.DataDirPath, ZTModelConfiguration.KonfigurationDatabaseName));

                // Adds full paths of every file in the VPN folder, whatever its extension. When
                // the folder does not exist, nothing is added.
                filesToBackup.AddRange(BackupVpnFiles());

                string tempPath = CreateRandomTempDirectory();
                // The zip sits next to tempPath, not inside it, so CreateFromDirectory does not
                // pack the archive into itself. The finally block deletes both.
                string tempZipPath = Path.Combine(_Configuration.DataDirPath, _tempDirname, Path.GetRandomFileName());

                try
                {
                    // A missing source file aborts the whole backup, because the exception reaches
                    // the outer catch and no partial archive is returned.
                    foreach (string dbFile in filesToBackup)
                    {
                        if (!File.Exists(dbFile))
                        {
                            throw new Exception(string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.BackupRestoreService_Backup_Error_SourceFileNotFound, Path.GetFileName(dbFile)));
                        }

                        // Only the file name is kept, so all files land flat in tempPath. If two
                        // sources share a name, the later copy overwrites the earlier one because
                        // overwrite is true.
                        var sqliteDbFile = Path.Combine(tempPath, Path.GetFileName(dbFile));
                        File.Copy(dbFile, sqliteDbFile, true);

                        if (!File.Exists(sqliteDbFile))
                        {
                            throw new Exception(string.Format(LORVENIA.Base.Service.Resources.ModelTextBaseService.BackupRestoreService_Backup_Error_BackupFileNotFound, Path.GetFileName(sqliteDbFile)));
                        }
                    }

                    // Restore reads this file back in CheckFirmwareVersion; an archive without it,
                    // or with unparsable text, is refused.
                    File.WriteAllText(Path.Combine(tempPath, _firmwareVersionFilename), _SystemInfoService.GetSystemInfo().FirmwareVersion);

                    ZipFile.CreateFromDirectory(tempPath, tempZipPath);

                    // GetDeviceIdentity is called once for each value; a null identity leaves both
                    // strings null rather than throwing.
                    string deviceSerial = _DeviceIdentityService.GetDeviceIdentity()?.SerialNumber;
                    string deviceType = _DeviceIdentityService.GetDeviceIdentity()?.DeviceType;
                    var backupFile = new BackupFile()
                    {
                        FileContents = File.ReadAllBytes(tempZipPath)
                    };

                    // The timestamp has 12 digits in yyyyMMddHHmm form, local time. If the
                    // identity is null, the type and serial segments are empty, leaving
                    // "BackupLORVENIA_<stamp>___.zip".
                    backupFile.FileName = string.Format(_backupFilename, DateTime.Now.ToString("yyyyMMddHHmm"), deviceType, deviceSerial);

                    _logger.LORVENIAInfo("Backup erzeugt.");
                    return backupFile;
                }
                finally
                {
                    // Runs on success and on failure, so neither the copied files nor the
                    // temporary zip remain in DataDirPath/Temp. DeleteDirectory logs its own
                    // errors and does not throw.
                    DeleteDirectory(tempPath, tempZipPath);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Backup", ex);
                throw new BusinessLayerException(Resources.ModelTextBaseService.BackupRestoreService_Backup_Error_Fehlgeschlagen);
            }
        }

        public bool Restore(BackupFile backupFile)
        {
            if (backupFile == null)
                throw new ArgumentNullException(nameof(backupFile));

            // Only the extension of FileName is checked, not the archive bytes; the zip format is
            // first tested when ExtractArchive opens the stream.
            string fileExtension = Path.GetExtension(backupFile.FileName).ToLowerInvariant();

            if (string.IsNullOrWhiteSpace(fileExtension) || !_PermittedExtensions.Contains(fileExtension))
                throw new NotSupportedException(Resources.ModelTextBaseService.BackupRestoreService_Restore_Error_ContentType);

            // Only a zero-length array is caught here; the content is otherwise validated first by
            // the zip reader.
            if (backupFile.FileContents?.Length == 0)
                throw new ArgumentNullException(Resources.ModelTextBaseService.BackupRestoreService_Restore_Error_FileEmpty);

            // Set by any failing step; the method only throws once, at the end, after the service
            // has been restarted and the temp directory removed.
            bool hasError = false;
            try
            {
                _logger.LORVENIAInfo("Backup wird wiederhergestellt...");

                // Aktualisiere Datenbank Formate und dropped Tabellen die nicht neu angelegt werden können (z.B. MigrationsInfo)
                var filesToMigrate = new List<string> {
                    ModelConfiguration.LORVENIAConfigDatabaseName
                };

                // The same list drives both migration and file replacement, so only the
                // configuration databases are replaced. The event database in the archive is
                // neither migrated nor restored.
                if (_DeviceIdentityService.IsTCAvailable())
                    filesToMigrate.Add(_Configuration.TC.KonfigurationDatabaseName);

                if (_DeviceIdentityService.IsZTAvailable())
                    filesToMigrate.Add(ZTModelConfiguration.KonfigurationDatabaseName);



                // Migration runs on the extracted copies in this directory, so the live files in
                // DataDirPath stay untouched until RestoreDatabases.
                string backupFilePath = CreateRandomTempDirectory();

                try
                {
                    // 1. Entpacken des Archives
                    ExtractArchive(backupFile.FileContents, backupFilePath);

                    // 3. firmwareversion prüfen.
                    if (!CheckFirmwareVersion(Path.Combine(backupFilePath, _firmwareVersionFilename)))
                    {
                        hasError = true;//Rückgabe. Fehler bereits geloggt in CheckFirmwareVersion.
                    }
                    // 4. Migriere Datenbanken
                    else if (MigrateExtractedDatabases(backupFilePath, filesToMigrate) != 0)
                    {
                        hasError = true;
                    }
                    else
                    {
                        // 6. Stoppe Service
                        try
                        {
                            // The controller is stopped only after the archive has passed the
                            // version check and migration, so a rejected archive never interrupts
                            // the running service.
                            _DevicecontrollerBaseService.Stop();

                            // 7. Datenbanken wiederherstellen. Purge
                            if (RestoreDatabases(backupFilePath, filesToMigrate) != 0)
                            {
                                // Any nonzero result counts as failure, including 2, which means
                                // the originals were rolled back successfully.
                                hasError = true;
                            }

                            // 8. VPN Dateien wiederherstellen. Purge
                            if (!hasError && !RestoreVpnFiles(backupFilePath))
                            {
                                // VPN files are copied only after every database was replaced; a
                                // database failure leaves the VPN folder unchanged.
                                hasError = true;
                            }

                            if (!hasError)
                            {
                                _logger.LORVENIAInfo("Restore erfolgreich.");
                            }
                        }
                        finally
                        {
                            // 9. Starte Service
                            _DevicecontrollerBaseService.Start();
                        }
                    }
                }
                finally
                {
                    // 5. Temp Verzeichnis löschen
                    DeleteDirectory(backupFilePath);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from extraction, the version check or service start/stop end up here
                // after the finally blocks have run, and are reported through the same exception
                // as flagged step failures.
                hasError = true;
                _logger.LORVENIAFatal("Restore", ex);
            }

            if (hasError)
            {
                throw new BusinessLayerException(Resources.ModelTextBaseService.BackupRestoreService_Restore_Error_Fehlgeschlagen);
            }

            return true;
        }

        public bool RestoreFromFile(string restoreFilePath)
        {
            // Reads the whole file into memory and passes its name along, so the extension check
            // in Restore applies to the name on disk.
            if (string.IsNullOrWhiteSpace(restoreFilePath))
                throw new ArgumentNullException(nameof(restoreFilePath));

            var backupFile = new BackupFile()
            {
                FileName = Path.GetFileName(restoreFilePath),
                FileContents = File.ReadAllBytes(restoreFilePath)
            };

            return Restore(backupFile);
        }

        /// <summary>
        /// Stores an uploaded archive in a new temp directory and returns its full path. That
        /// directory is not removed here, and the path is suitable for RestoreFromFile.
        /// </summary>
        public async Task<string> WriteRestoreFile(Stream uploadStream, string uploadFilename)
        {
            if (uploadStream == null)
                throw new ArgumentNullException(nameof(uploadStream));

            if (string.IsNullOrWhiteSpace(uploadFilename))
                throw new ArgumentNullException(nameof(uploadFilename));

            string fileExtension = Path.GetExtension(uploadFilename).ToLowerInvariant();

            // Same rule as Restore: an empty extension (e.g. "backup") or any extension other than
            // ".zip" is rejected before anything is written.
            if (string.IsNullOrWhiteSpace(fileExtension) || !_PermittedExtensions.Contains(fileExtension))
                throw new NotSupportedException("UploadFile. Fileextension '" + fileExtension + "' not allowed.");

            string tempPath = CreateRandomTempDirectory();
            // Path.GetFileName drops any directory part of the client-supplied name, so
            // "dir/x.zip" is written as "x.zip" inside the new temp directory.
            string targetFilePath = Path.Combine(tempPath, Path.GetFileName(uploadFilename));

            // File.Create truncates an existing file, and the using block closes the target before
            // the path is returned.
            using (var targetStream = File.Create(targetFilePath))
            {
                await uploadStream.CopyToAsync(targetStream).ConfigureAwait(false);
            }

            _logger.LORVENIAInfo("UploadFile successfully '{0}'.", targetFilePath);
            return targetFilePath;
        }

        #endregion IBackupRestoreService

        #region Helper

        /// <summary>
        /// Erstellt ein Verzeichnis im Data-Ordner mit einem zufälligen Namen.
        /// </summary>
        /// <returns>Vollständiger Pfad zum Verzeichnis.</returns>
        private string CreateRandomTempDirectory()
        {
            // Path.GetRandomFileName yields a fresh name on each call, so parallel backups or
            // restores do not share a directory. CreateDirectory also creates the Temp parent if
            // needed.
            string tempPath = Path.Combine(_Configuration.DataDirPath, _tempDirname, Path.GetRandomFileName());
            Directory.CreateDirectory(tempPath);
            _logger.LORVENIADebug("Verzeichnis angelegt. {0}", tempPath);
            return tempPath;
        }

        /// <summary>
        /// Swallows and logs every exception so cleanup in a finally block cannot hide the primary
        /// exception or result.
        /// </summary>
        private static void DeleteDirectory(string path, string file = null)
        {
            try
            {
                // Alte Zip Datei löschen
                if (file != null && File.Exists(file))
                {
                    File.Delete(file);
                }
                // Temp Verzeichnis löschen
                if (Directory.Exists(path))
                {
                    // Recursive delete removes all extracted or copied files along with the
                    // directory.
                    Directory.Delete(path, true);
                }
                _logger.LORVENIADebug("Verzeichnisse gelöscht. {0}", path);
            }
            catch (Exception ex)
            {
                _logger.Fatal("DeleteTempDir", ex);
            }
        }

        /// <summary>
        /// Extracts in memory from the byte array; overwrite is true so entries with repeated names
        /// replace earlier ones. An invalid zip throws InvalidDataException, which reaches the
        /// catch in Restore.
        /// </summary>
        private static void ExtractArchive(byte[] fileContent, string tempPath)
        {
            using (MemoryStream ms = new MemoryStream(fileContent))
            {
                using (ZipArchive archive = new ZipArchive(ms, ZipArchiveMode.Read))
                {
                    _logger.LORVENIADebug("BackupRestore.ExtractArchive: Enptacke nach '{0}' ...", tempPath);
                    archive.ExtractToDirectory(tempPath, true);
                    _logger.LORVENIADebug("BackupRestore.ExtractArchive: Archiv erfolgreich entpackt.");
                }
            }
        }

        /// <summary>
        /// Returns 0 when every listed file migrated or was skipped, and 1 if at least one threw.
        /// Later files are still tried after a failure, so all errors are logged in one pass.
        /// </summary>
        private int MigrateExtractedDatabases(string tempPath, List<string> filesToRestore)
        {
            int returnValue = 0;

            foreach (var fileToRestore in filesToRestore)
            {
                _logger.LORVENIADebug("BackupRestore.MigrateExtractedDatabases: Migriere Datenbank '{0}' ...", fileToRestore);

                try
                {
                    string sourcePath = Path.Combine(tempPath, fileToRestore);

                    // TC and ZT files are matched only while the feature is available; otherwise
                    // the name falls through to the base configuration check or is skipped.
                    if (_DeviceIdentityService.IsTCAvailable() && fileToRestore.Equals(_Configuration.TC.KonfigurationDatabaseName))
                    {
                        _TcConfigurationDBContextMigrationService.DataBaseMigrate(sourcePath);
                    }
                    else if (_DeviceIdentityService.IsZTAvailable() && fileToRestore.Equals(ZTModelConfiguration.KonfigurationDatabaseName))
                    {
                        _ZtDBContextMigrationService.DataBaseMigrate(sourcePath);
                    }
                    // Nach den anderen Keyword-geprüften Datenbanken, da die Konfigurationsdatenbank ansonsten Catch2All foren würde.
                    else if (fileToRestore.Equals(ModelConfiguration.LORVENIAConfigDatabaseName))
                    {
                        _DevicecontrollerConfigurationDBContextFactory.DataBaseMigrate(sourcePath);
                    }
                    else
                        continue; //Unbekanntes Keyword

                    _logger.LORVENIADebug("BackupRestore.MigrateExtractedDatabases: Datenbank '{0}' erfolgreich migriert.", sourcePath);
                }
                catch (Exception ex)
                {
                    // Stays 1 for the rest of the loop; any one failure makes Restore skip the
                    // file swap entirely.
                    returnValue = 1;
                    _logger.LORVENIAFatal("BackupRestore.MigrateExtractedDatabases: '{0}'", ex, fileToRestore);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns 0 when all files were swapped, 2 when a swap failed but rollback succeeded, and
        /// 1 when both a swap and the rollback failed.
        /// </summary>
        private int RestoreDatabases(string tempPath, List<string> filesToRestore)
        {
            int returnValue = 0;
            // Each live file is first renamed to name + ".old", e.g. "config.db" becomes
            // "config.db.old", which is what RollbackRestore and DeleteOldDbFiles look for.
            string oldFileExtension = ".old";

            foreach (var fileToRestore in filesToRestore)
            {
                try
                {
                    string file = Path.Combine(_Configuration.DataDirPath, fileToRestore);
                    string fileOld = file + oldFileExtension;

                    // Sicherung der Originaldatei wenn eine Alte Sicherung der DB vorliegt
                    if (File.Exists(fileOld))
                    {
                        // A leftover ".old" copy from an earlier run is removed first, because
                        // RenameFile throws when the target name already exists.
                        File.Delete(fileOld);
                    }
                    // FileSystem.RenameFile takes only the new name without a path, hence
                    // fileToRestore rather than file. If the live file is missing it throws, the
                    // copy below is skipped and this file counts as failed.
                    FileSystem.RenameFile(file, fileToRestore + oldFileExtension);

                    // Restore der Datenbank Files
                    File.Copy(Path.Combine(tempPath, fileToRestore), file, true);
                    _logger.LORVENIAInfo("BackupRestore.RestoreDatabases: Datei '{0}' wiederhergestellt.", fileToRestore);
                }
                catch (Exception ex)
                {
                    returnValue = 1;
                    _logger.LORVENIAFatal("BackupRestore.RestoreDatabases: Restore '{0}'", ex, fileToRestore);
                }
            }
            // Wenn alle Ereignisse erfolgreich waren, lösche Sicherheitskopien
            if (returnValue == 0)
            {
                // Deletes every "*.old" file in DataDirPath, not only those created in this run.
                DeleteOldDbFiles(oldFileExtension);
            }
            else
            {
                // Bei Fehler Rollback durchführen
                if (RollbackRestore(filesToRestore, oldFileExtension))
                    returnValue = 2;
            }

            // Called whatever the outcome, including after a rollback, so a restart is flagged
            // even when the restore failed.
            _RestartRequiredService.SetRestartDeviceIsRequired();

            // Es müssen keine Service neugestartet werden, da nach dem Restore in der Firmware neugestartet wird.
            return returnValue;
        }

        private void DeleteOldDbFiles(string oldFileExtension)
        {
            // Non-recursive pattern search in DataDirPath; each delete is tried on its own so one
            // locked file does not stop the others.
            var filePath = Directory.GetFiles(_Configuration.DataDirPath, "*" + oldFileExtension);
            foreach (string file in filePath)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal("BackupRestore.DeleteOldDbFiles: File.Delete '{0}'", ex, file);
                }
            }
        }

        /// <summary>
        /// Restores the pre-restore state of each listed file and returns false if any delete or
        /// rename failed; every file is attempted either way.
        /// </summary>
        private bool RollbackRestore(List<string> filesToRestore, string oldFileExtension)
        {
            bool success = true;
            foreach (var fileToRestore in filesToRestore)
            {
                string file = Path.Combine(_Configuration.DataDirPath, fileToRestore);
                try
                {
                    // Lösche fehlerhaft restorte Datenbank, falls vorhanden
                    if (File.Exists(file) && File.Exists(file + oldFileExtension))
                    {
                        // The current file is deleted only when its ".old" copy exists too, so a
                        // file that was never renamed is not lost.
                        File.Delete(file);
                    }
                }
                catch (Exception ex)
                {
                    success = false;
                    _logger.LORVENIAFatal("BackupRestore.RollbackRestore: File.Delete '{0}'", ex, fileToRestore);
                }
                // If the ".old" copy is absent, for example because this file's rename never
                // happened, RenameFile throws and the rollback reports false.
                string fileOld = Path.Combine(_Configuration.DataDirPath, fileToRestore + oldFileExtension);
                try
                {
                    // Sicherheitskopie wieder in den ursprünglichen Namen umbenennen
                    FileSystem.RenameFile(fileOld, fileToRestore);
                }
                catch (Exception ex)
                {
                    success = false;
                    _logger.LORVENIAFatal("BackupRestore.RollbackRestore: RenameFile '{0}'", ex, fileOld);
                }
            }
            return success;
        }

        /// <summary>
        /// Returns false, after logging, when the version file is missing, unparsable or newer than
        /// the running firmware. A running version string that Version.Parse rejects throws
        /// instead, and Restore handles it in its outer catch.
        /// </summary>
        private bool CheckFirmwareVersion(string extractedFirmwareFilepath)
        {
            bool success = true;

            // Ist das Archiv mit der Firmware-Info vorhanden
            if (!File.Exists(extractedFirmwareFilepath))
            {
                _logger.LORVENIAError("BackupRestore.CheckFirmwareVersion: File '{0}' not found.", null, _firmwareVersionFilename);
                return false;
            }
            // Ist die Firmwareversion im Archiv im korrekten Format
            if (!Version.TryParse(File.ReadAllText(extractedFirmwareFilepath)?.Trim(), out var archiveLORVENIAVersion))
            {
                // The text is trimmed first, so a trailing newline in the file does not stop
                // parsing.
                _logger.LORVENIAError("BackupRestore.CheckFirmwareVersion: Could not parse Archiv-Firmwareversion.");
                return false;
            }

            // Überprüfe Firmwareversion aus dem Archiv, mit der aktuell installierten Version.
            var currentLORVENIAVersion = Version.Parse(_SystemInfoService.GetSystemInfo().FirmwareVersion);
            // Ein Backup einer niedrigeren Version kann geladen werden. Aber nicht umgedreht
            if (currentLORVENIAVersion.CompareTo(archiveLORVENIAVersion) < 0)
            {
                // Example: archive "2.0.0" on a device running "1.9.5" gives CompareTo < 0 and is
                // refused, while archive "1.9.0" on "1.9.5" is accepted. Equal versions pass.
                _logger.LORVENIAError("Cannot restore FirmwareVersion '{0}'. Current System has FirmwareVersion '{1}'", null, archiveLORVENIAVersion.ToString(), currentLORVENIAVersion.ToString());
                return false;
            }

            return success;
        }

        /// <summary>
        /// Only files with the VPN extension are taken from the extracted directory, even though
        /// backup packs every file of the VPN folder.
        /// </summary>
        private bool RestoreVpnFiles(string srcPath)
        {
            if (string.IsNullOrWhiteSpace(srcPath))
                throw new ArgumentNullException(nameof(srcPath));

            try
            {
                // Search is non-recursive and relies on the flat layout written by Backup.
                var filesToRestore = Directory.GetFiles(srcPath, "*." + VpnService.VpnFileExtension);

                // Wenn der gewünschte Zielordner nicht existiert, dann lege diesen an.
                if (!Directory.Exists(_Configuration.VpnConfigDirPath))
                {
                    Directory.CreateDirectory(_Configuration.VpnConfigDirPath);
                }

                // Kopiere alle restorierten Dateien in den Zielordner.
                foreach (var vpnFile in filesToRestore)
                {
                    // Overwrites files of the same name. VPN files already present but absent from
                    // the archive stay in place.
                    File.Copy(vpnFile, Path.Combine(_Configuration.VpnConfigDirPath, Path.GetFileName(vpnFile)), true);
                }

                // Prüfe ob im Backup ein Dateiname existierte, welcher mit "active" beginnt und aktiviere als active-File nach Restore.
                var activeFilename = filesToRestore.Select(v => Path.GetFileName(v)).FirstOrDefault(v => v.StartsWith(VpnService.VpnFileActivePrefix, StringComparison.OrdinalIgnoreCase));
                // The first restored name starting with the active prefix (case-insensitive) is
                // handed to ActivateFile by bare name. Without one, no file is activated and
                // "none" is only used in the log.
                if (!string.IsNullOrWhiteSpace(activeFilename))
                {
                    _VpnService.ActivateFile(activeFilename);
                }
                else
                    activeFilename = "none";

                _logger.LORVENIADebug("BackupRestore.RestoreVpnFiles {0} files restored. ActiveFile '{1}'", filesToRestore.Length.ToString(), activeFilename);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("BackupRestore.RestoreVpnFiles", ex);
                // Any failure, including one inside ActivateFile, becomes false so Restore marks
                // the restore as failed without throwing from here.
                return false;
            }
            return true;
        }

        private string[] BackupVpnFiles()
        {
            // Backup vpn Files, falls vorhanden.
            if (!Directory.Exists(_Configuration.VpnConfigDirPath))
                return Array.Empty<string>();

            // Returns full paths of the top-level files only; subfolders of the VPN config
            // directory are not included.
            var addFiles = Directory.GetFiles(_Configuration.VpnConfigDirPath);

            if (addFiles != null) _logger.LORVENIADebug("BackupVpnFiles {0} files added", addFiles.Length.ToString());
            return addFiles;
        }

        #endregion Helper
    }
}
