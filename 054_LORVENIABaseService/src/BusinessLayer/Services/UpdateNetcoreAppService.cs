/*
 * Prepares and triggers an application firmware update that the device installs when it restarts.
 * PrepareUpdate looks in the runtime directory selected by the system version and locates an
 * archive and signature pair. It checks the firmware filename format, that both names match and
 * the version rules in IsAllowed. It then moves both files into the configured update directory,
 * validates them there and writes an empty marker file. Finally it flags a device restart and
 * records the ZipNetcoreApp container type. GetAllPreparedFiles lists archives in that directory
 * that have a signature partner, and StartUpdate uses that list to decide whether to request a
 * restart. DeletePreparedFilesDirectory clears the same directory, both before a new preparation
 * and after a failed one.
 */
using System;
using System.IO;
using System.Linq;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Helpers;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    #region Class UpdateNetcoreAppService

    /// <summary>
    /// Update with Update Type 'EnumFirmwareUpdateContainerType.ZipNetcoreApp'.
    /// </summary>
    internal class UpdateNetcoreAppService : UpdateBaseService, IUpdateNetcoreAppService
    {
        #region Construction and Destruction

        /// <summary>
        /// All three extra dependencies are required; a null one throws at construction.
        /// </summary>
        public UpdateNetcoreAppService(IModelConfiguration modelConfiguration, ISysScriptRepository sysScriptRepository, IRestartRequiredService restartRequiredService, ISystemInfoService systemInfoService, ISystemversionGetHandler systemversionGetHandler)
            : base(modelConfiguration, sysScriptRepository)
        {
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
            _SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));
            _SystemversionGetHandler = systemversionGetHandler ?? throw new ArgumentNullException(nameof(systemversionGetHandler));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Empty because DestinationDirectoryPath is overridden below with the configured update
        /// path instead of a subdirectory.
        /// </summary>
        protected override string DestinationDirectoryName => string.Empty;

        /// <summary>
        /// Every prepared file lives directly in this configured directory, which
        /// GetAllPreparedFiles, DeletePreparedFilesDirectory and WriteNet6InfoFile all use.
        /// </summary>
        protected override string DestinationDirectoryPath => _ModelConfiguration.NetcoreAppUpdateDirPath;

        #endregion

        #region Methods

        /// <summary>
        /// The system installs the prepared files when the device restarts, so starting the update
        /// requests that restart; false when nothing is prepared.
        /// </summary>
        public override bool StartUpdate()
        {
            // A missing directory or an error while listing also yields an empty array, so these
            // cases make this method return false rather than throw.
            if (GetAllPreparedFiles().Length == 0)
            {
                return false;
            }

            _RestartRequiredService.SetRestartDeviceIsRequired();
            return true;
        }

        public override bool PrepareUpdate(string sourceDirectoryPath)
        {
            if (sourceDirectoryPath == null)
            {
                throw new ArgumentNullException(nameof(sourceDirectoryPath));
            }

            // The result model must exist beforehand, because the successful path adds the
            // container type to it.
            if (_ResultModel == null)
            {
                throw new ArgumentNullException(nameof(_ResultModel));
            }

            _logger.LORVENIADebug("UpdateNetcoreAppService.PrepareUpdate sourceDirectoryPath '{0}' ...", sourceDirectoryPath);

            // The version model chooses the runtime subdirectory; the same handler is queried
            // again inside IsAllowed for the stricter version floor.
            var systemversionModel = _SystemversionGetHandler.Get();
            if (systemversionModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_SystemversionModel_Null_Display);
            }

            // Runtime-Verzeichnis
            var sourceRuntimeDirectoryPath = FindRuntimeSourceDirectoryPath(sourceDirectoryPath, systemversionModel);

            WriteInfoMessage(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Message_Check_Display);

            // Suche nach der passenden Zip-Datei anhand des Zip Datanamenpräfix
            var filenamePattern = _FilenamePrefixInArchive + "*" + _ArchiveFileExtension;
            var zipFiles = GetFiles(sourceRuntimeDirectoryPath, filenamePattern);
            if (zipFiles.Length == 0)
            {
                var exceptionMessage = string.Format(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FileNotFound_Display, _ArchiveFileExtension);

                WriteErrorMessage(exceptionMessage);
                throw new BusinessLayerException(exceptionMessage);
            }

            // Suche nach der passenden Signatur-Datei anhand des Signatur-Datanamenpräfix
            filenamePattern = _FilenamePrefixInArchive + "*" + _SignatureFileExtension;
            var signatureFiles = GetFiles(sourceRuntimeDirectoryPath, filenamePattern);
            if (signatureFiles.Length == 0)
            {
                var exceptionMessage = string.Format(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FileNotFound_Display, _SignatureFileExtension);

                WriteErrorMessage(exceptionMessage);
                throw new BusinessLayerException(exceptionMessage);
            }

            // The check fails only when both conditions hold: 2 archives with 1 signature throws,
            // while 1 archive with any number of signatures passes; only the first file of each
            // array is used afterwards.
            if ((zipFiles.Length != signatureFiles.Length) && (zipFiles.Length != 1))
            {
                WriteErrorMessage(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FileCountInvalid_Display);
                throw new BusinessLayerException(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FileCountInvalid_Display);
            }

            // Wir gehen hier erst vom existieren genau einer Datei aus!
            var zipFile = zipFiles.First();
            var signatureFile = signatureFiles.First();

            // The FirmwareHelper name check runs on both files before any version parsing, so
            // badly formed names fail with a filename message rather than a version message.
            if (!FirmwareHelper.CheckFirmwareFilename(zipFile.Name))
            {
                var exceptionMessage = string.Format(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FileNameInvalid_Display, zipFile.Name);

                WriteErrorMessage(exceptionMessage);
                throw new BusinessLayerException(exceptionMessage);
            }

            if (!FirmwareHelper.CheckFirmwareFilename(signatureFile.Name))
            {
                var exceptionMessage = string.Format(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FileNameInvalid_Display, signatureFile.Name);

                WriteErrorMessage(exceptionMessage);
                throw new BusinessLayerException(exceptionMessage);
            }

            var zipFileNameWithoutExt = Path.GetFileNameWithoutExtension(zipFile.Name);
            var signatureFileNameWithoutExt = Path.GetFileNameWithoutExtension(signatureFile.Name);
            // Pairing compares base names ignoring case, so archive and signature must share the
            // same name before their extensions.
            if (!zipFileNameWithoutExt.Equals(signatureFileNameWithoutExt, StringComparison.OrdinalIgnoreCase))
            {
                WriteErrorMessage(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FileNamesInvalid_Display);
                throw new BusinessLayerException(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FileNamesInvalid_Display);
            }

            // For a non-blank name IsAllowed returns true or throws, so these negative branches
            // act only on a blank name; version rejections surface as the exception IsAllowed
            // throws itself.
            if (!IsAllowed(zipFile.Name))
            {
                var exceptionMessage = string.Format(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_IsNotAllowed_FileName_Display, zipFile.Name);

                WriteErrorMessage(exceptionMessage);
                throw new BusinessLayerException(exceptionMessage);
            }

            if (!IsAllowed(signatureFile.Name))
            {
                var exceptionMessage = string.Format(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_IsNotAllowed_FileName_Display, signatureFile.Name);

                WriteErrorMessage(exceptionMessage);
                throw new BusinessLayerException(exceptionMessage);
            }

            _logger.LORVENIADebug("UpdateNetcoreAppService.PrepareUpdate copy ...");
            // All checks come before this point, so a rejected upload leaves an earlier
            // preparation in place; the directory is cleared only for an accepted upload.
            WriteInfoMessage(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Message_InProgress_Display);

            // Vorbereitung: Das Verzeichnis mit den vorbreiteten Updatedateien leeren.
            DeletePreparedFilesDirectory();

            // Moving takes the files out of the source directory; if moving, validation or the
            // marker write fails, the catch empties the update directory and rethrows.
            try
            {
                // Zip-Datei verschieben
                var tarFilePath = MoveFileToDestinationDirectory(zipFile.FullName, null);
                var sigFilePath = MoveFileToDestinationDirectory(signatureFile.FullName, null);

                // Validation runs on the moved files in the update directory, not on the originals
                // in the source directory.
                AfterPrepare(tarFilePath, sigFilePath);

                // The restart flag is already set at preparation, independent of whether
                // StartUpdate is called later.
                _RestartRequiredService.SetRestartDeviceIsRequired();
                _logger.LORVENIADebug("UpdateNetcoreAppService.PrepareUpdate sourceDirectoryPath '{0}' completed.", sourceRuntimeDirectoryPath);

                WriteInfoMessage(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Message_ReadyToInstall_Display);

                AddContainerTypeToResultModel(EnumFirmwareUpdateContainerType.ZipNetcoreApp);

                return true;
            }
            catch
            {
                DeletePreparedFilesDirectory();

                throw;
            }
        }

        /// <summary>
        /// Ermittelt in .tar-Dateien (Firmware) und .sig-Dateien (Signatur) verschlüsselt abgelegten Metadaten,
        /// die im UI zur Auswahl von Firmware-Dateien angezeigt werden sollen.
        /// </summary>
        /// <returns>Nicht null. Leeres Array falls keine Dateien ermittelt wurden.</returns>
        public override FileInfo[] GetAllPreparedFiles()
        {
            // Any exception while listing is logged as fatal and swallowed, and the method falls
            // through to the empty array at its end.
            try
            {
                // den den Vorbereitungs-Files sind verschlüsselte Metadaten als Dateinamen hinterlegt.
                var directory = new DirectoryInfo(DestinationDirectoryPath);
                if (!directory.Exists)
                {
                    return Array.Empty<FileInfo>();
                }

                // jede als Firmware vorbereitete tar-Datei muss zusätzlich eine passende sig-Datei haben.
                var tarFiles = directory
                    .GetFiles("*" + _ArchiveFileExtension, SearchOption.TopDirectoryOnly)
                    .Where(f => FirmwareHelper.CheckFirmwareFilename(f.Name));
                var sigFiles = directory
                    .GetFiles("*" + _SignatureFileExtension, SearchOption.TopDirectoryOnly)
                    .Where(f => FirmwareHelper.CheckFirmwareFilename(f.Name));

                // Join keeps an archive only when a signature with the same base name exists,
                // using default case-sensitive equality; netcoreapp_V6.1.0 with both extensions is
                // returned, while an archive with no signature, or only a differently cased one,
                // is dropped. Only the archive entries are returned.
                var fileList = tarFiles.Join(
                    sigFiles,
                    tar => Path.GetFileNameWithoutExtension(tar.Name),
                    sig => Path.GetFileNameWithoutExtension(sig.Name),
                    (tar, sig) => tar);

                return fileList.ToArray();
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("UpdateNetcoreAppService.GetAllFiles", e);
            }

            return Array.Empty<FileInfo>();
        }

        public override void DeletePreparedFilesDirectory()
        {
            // Passes the overridden path to the base helper, so it is the configured update
            // directory that gets cleared.
            DeleteAllFilesFromDirectory(DestinationDirectoryPath);
        }

        /// <summary>
        /// Returns false only for a blank name; every other rejection writes the error message and
        /// throws a BusinessLayerException.
        /// </summary>
        private bool IsAllowed(string uploadFilename)
        {
            _logger.LORVENIADebug("UpdateNetcoreAppService.IsAllowed UploadFilename ...");
            if (string.IsNullOrWhiteSpace(uploadFilename))
            {
                return false;
            }

            _logger.LORVENIADebug("UpdateNetcoreAppService.IsAllowed UploadFilename '{0}'", uploadFilename);

            // For netcoreapp_V6.1.0 followed by one extension, removing the extension and the
            // prefix leaves 6.1.0, which Version.TryParse accepts; a remainder such as beta fails
            // and throws below.
            var versionString = Path.GetFileNameWithoutExtension(uploadFilename).Replace(_FilenamePrefixInArchive, string.Empty);
            _logger.LORVENIADebug("UpdateNetcoreAppService.IsAllowed VersionString '{0}'", versionString);

            if (!Version.TryParse(versionString, out var uploadVersion))
            {
                WriteErrorMessage(ModelTextBaseService.FirmwareService_IsUploadAllowed_Error_VersionInvalid_Display);

                throw new BusinessLayerException(ModelTextBaseService.FirmwareService_IsUploadAllowed_Error_VersionInvalid_Display);
            }

            // Version.Parse throws if the reported firmware version is null or not a version
            // string, and that exception propagates out of PrepareUpdate.
            var currentVersion = Version.Parse(_SystemInfoService.GetSystemInfo().FirmwareVersion);
            // Equal versions pass, so uploading the installed version again is allowed; uploading
            // 6.0.0 while 6.1.0 is installed is rejected.
            if (uploadVersion.CompareTo(currentVersion) < 0)
            {
                _logger.LORVENIAError("UpdateNetcoreAppService.IsAllowed Firmwardowngrade auf Version {0} not allowed.", null, uploadVersion.ToString());

                var exceptionMessage = string.Format(ModelTextBaseService.FirmwareService_IsUploadAllowed_Error_DowngradeNotAllowed_Display, currentVersion);
                WriteErrorMessage(exceptionMessage);

                throw new BusinessLayerException(exceptionMessage);
            }

            // This fixed floor is checked after the downgrade test, so an upload of 3.41.9 is
            // refused even when it is newer than the installed version.
            var minVersion = new Version("3.42.0");
            if (uploadVersion.CompareTo(minVersion) < 0)
            {
                _logger.LORVENIAError("UpdateNetcoreAppService.IsAllowed Firmwareupdate Version {0} not allowed. Please upload Version '{1}' or later.", null, uploadVersion.ToString(), minVersion.ToString());

                var exceptionMessage = string.Format(string.Format(ModelTextBaseService.FirmwareService_IsUploadAllowed_Error_MinVersion_Display, minVersion));
                WriteErrorMessage(exceptionMessage);

                throw new BusinessLayerException(exceptionMessage);
            }

            var dotNetVersion = new Version("4.0");
            // When the handler returns null or its Version is null, the null-conditional
            // comparison is false and the 6.0 floor is skipped.
            var softwareVersionNumber = _SystemversionGetHandler.Get()?.Version;
            if (softwareVersionNumber?.CompareTo(dotNetVersion) >= 0)
            {
                // With a system version of 4.0 or higher, for example 4.2, an upload of 5.9 is
                // rejected and 6.0.0 is accepted.
                var minDotNetVersion = new Version("6.0");
                if (uploadVersion.CompareTo(minDotNetVersion) < 0)
                {
                    _logger.LORVENIAError("UpdateNetcoreAppService.IsAllowed Firmwareupdate Version {0} not allowed. Please upload Version '{1}' or later.", null, uploadVersion.ToString(), minDotNetVersion.ToString());

                    var exceptionMessage = string.Format(ModelTextBaseService.FirmwareService_IsUploadAllowed_Error_MinVersion_Display, minDotNetVersion);
                    WriteErrorMessage(exceptionMessage);

                    throw new BusinessLayerException(exceptionMessage);
                }
            }

            _logger.LORVENIADebug("UpdateNetcoreAppService.IsAllowed Firmwareupdate allowed. Version '{0}'", uploadVersion.ToString());
            return true;
        }

        /// <summary>
        /// A validation failure throws a plain Exception, which the catch in PrepareUpdate handles
        /// like any other failure by clearing the update directory and rethrowing.
        /// </summary>
        private void AfterPrepare(string tarFilePath, string sigFilePath)
        {
            if (!ValidateFiles(tarFilePath, sigFilePath))
            {
                throw new Exception("UpdateNetcoreAppService.AfterPrepare File-Validation failed.");
            }

            WriteNet6InfoFile();
        }

        private void WriteNet6InfoFile()
        {
            // Creates or overwrites fw_net_v6.info in the update directory; its content is always
            // empty.
            File.WriteAllText(Path.Combine(DestinationDirectoryPath, "fw_net_v6.info"), string.Empty);
        }

        #endregion

        #region Attributes

        /// <summary>
        /// This prefix is used both to find uploaded files and to reduce a file name to its version
        /// string in IsAllowed.
        /// </summary>
        private static readonly string _FilenamePrefixInArchive = "netcoreapp_V";

        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly ISystemInfoService _SystemInfoService;
        private readonly ISystemversionGetHandler _SystemversionGetHandler;

        #endregion
    }

    #endregion
}
