/*
 * Prepares and installs a root-certificate update. PrepareUpdate looks in the runtime subdirectory
 * that the current system version selects and finds an archive and signature file pair with
 * matching names. It validates the pair, extracts the archive, renames every certificate file to
 * its thumbprint and copies the tree into the destination directory. It then records the
 * Certificate container type in the result model. StartUpdate runs afterwards and asks the script
 * repository to install the root certificates. The downloaded files and the extraction directory
 * are deleted on success and on failure, and any failure after validation empties the
 * prepared-files directory before the exception is rethrown.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    #region Class UpdateCertificatesService

    /// <summary>
    /// Update with Update Type 'EnumFirmwareUpdateContainerType.Certificate'.
    /// </summary>
    internal class UpdateCertificatesService : UpdateBaseService, IUpdateCertificatesService
    {
        #region Construction and Destruction

        /// <summary>
        /// The base constructor receives the configuration and script repository; the version
        /// handler is required here, and a null one throws before any update can run.
        /// </summary>
        public UpdateCertificatesService(IModelConfiguration modelConfiguration, ISysScriptRepository sysScriptRepository, ISystemversionGetHandler systemversionGetHandler)
            : base(modelConfiguration, sysScriptRepository)
        {
            _SystemversionGetHandler = systemversionGetHandler ?? throw new ArgumentNullException(nameof(systemversionGetHandler));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Destination subdirectory name consumed by the base class; this service does not override
        /// DestinationDirectoryPath, so the copy target in PrepareUpdate comes from the base.
        /// </summary>
        protected override string DestinationDirectoryName => "ca";

        #endregion

        #region Methods

        public override bool StartUpdate()
        {
            _logger.LORVENIAInfo("UpdateCertificatesService.StartUpdate ...");

            // The repository returns null on success and a message otherwise, so this method
            // either returns true or throws; it never returns false.
            var message = _SysScriptRepository.UpdateRootCertificates();
            if (message == null)
            {
                _logger.LORVENIAInfo("UpdateCertificatesService.StartUpdate Zertifikate erfolgreich installiert");
                return true;
            }

            // The repository message is embedded in the display text, which is both shown through
            // WriteErrorMessage and carried by the exception.
            var exceptionMessage = string.Format(ModelTextBaseService.UpdateCertificatesService_StartUpdate_Message_Display, message);
            WriteErrorMessage(exceptionMessage);

            throw new BusinessLayerException(exceptionMessage);
        }

        public override bool PrepareUpdate(string sourceDirectoryPath)
        {
            if (sourceDirectoryPath == null)
            {
                throw new ArgumentNullException(nameof(sourceDirectoryPath));
            }

            // The result model must exist before preparing, because the final successful step adds
            // the container type to it.
            if (_ResultModel == null)
            {
                throw new ArgumentNullException(nameof(_ResultModel));
            }

            _logger.LORVENIADebug("UpdateCertificatesService.PrepareUpdate. sourceDirectoryPath '{0}' ...", sourceDirectoryPath);

            // The system version decides which runtime subdirectory under sourceDirectoryPath is
            // searched; without it no source directory can be chosen.
            var systemversionModel = _SystemversionGetHandler.Get();
            if (systemversionModel == null)
            {
                throw new BusinessLayerException(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_SystemversionModel_Null_Display);
            }

            // Runtime-Verzeichnis
            var sourceRuntimeDirectoryPath = FindRuntimeSourceDirectoryPath(sourceDirectoryPath, systemversionModel);
            WriteInfoMessage(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Message_InProgress_Display);

            // Suche nach der passenden Zip-Datei anhand des Zip Datanamenpräfix
            var filenamePattern = _FilenamePrefixInArchive + "*" + _ArchiveFileExtension;
            // The pattern matches any name starting with ca_certificates_V and ending in the
            // archive extension; the signature search below uses the same prefix with the
            // signature extension.
            var zipFiles = GetFiles(sourceRuntimeDirectoryPath, filenamePattern);
            if (zipFiles.Length == 0)
            {
                var exceptionMessage = string.Format(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Error_FileNotFound_Display, _ArchiveFileExtension);

                WriteErrorMessage(exceptionMessage);
                throw new BusinessLayerException(exceptionMessage);
            }

            // Suche nach der passenden Signatur-Datei anhand des Signatur-Datanamenpräfix
            filenamePattern = _FilenamePrefixInArchive + "*" + _SignatureFileExtension;
            var signatureFiles = GetFiles(sourceRuntimeDirectoryPath, filenamePattern);
            if (signatureFiles.Length == 0)
            {
                var exceptionMessage = string.Format(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Error_FileNotFound_Display, _SignatureFileExtension);

                WriteErrorMessage(exceptionMessage);
                throw new BusinessLayerException(exceptionMessage);
            }

            // The check fails only when both conditions hold: 2 archives with 1 signature throws,
            // 1 archive with 3 signatures passes because the archive count is 1, and 2 with 2
            // passes; in every passing case only the first file of each array is used.
            if ((zipFiles.Length != signatureFiles.Length) && (zipFiles.Length != 1))
            {
                WriteErrorMessage(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Error_FileCountInvalid_Display);
                throw new BusinessLayerException(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Error_FileCountInvalid_Display);
            }

            // Wir gehen hier erst einmal von exakt einer Datei aus!
            var zipFile = zipFiles.First();
            var signatureFile = signatureFiles.First();

            // Pairing compares base names ignoring case, so an archive and a signature both named
            // ca_certificates_V5 before their extensions belong together, while ca_certificates_V5
            // and ca_certificates_V6 are rejected.
            var zipFileNameWithoutExt = Path.GetFileNameWithoutExtension(zipFile.Name);
            var signatureFileNameWithoutExt = Path.GetFileNameWithoutExtension(signatureFile.Name);
            if (!zipFileNameWithoutExt.Equals(signatureFileNameWithoutExt, StringComparison.OrdinalIgnoreCase))
            {
                WriteErrorMessage(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Error_FileNamesInvalid_Display);
                throw new BusinessLayerException(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Error_FileNamesInvalid_Display);
            }

            // Validation runs before the try block, so a failed check leaves the downloaded files
            // and the prepared directory untouched.
            if (!ValidateFiles(zipFile.FullName, signatureFile.FullName))
            {
                throw new BusinessLayerException("UpdateCertificatesService.PrepareUpdate File-Validation failed.");
            }

            try
            {
                // Vorbereitung: Das Verzeichnis mit den vorbreiteten Updatedateien leeren.
                DeletePreparedFilesDirectory();

                // Zip-Datei entpacken
                var certificatesCompleteSourceDirectoryPath = Path.Combine(sourceRuntimeDirectoryPath, _ArchiveDirectoryName);
                try
                {
                    // The downloaded archive and signature are deleted in the finally block even
                    // if extraction throws, so after a failed extraction the files must be
                    // supplied again.
                    ExtractTar(zipFile.FullName, certificatesCompleteSourceDirectoryPath);
                }
                finally
                {
                    // Die von Update-Server herunter geladenen Dateien löschen
                    if (zipFile.Exists)
                    {
                        zipFile.Delete();
                    }

                    if (signatureFile.Exists)
                    {
                        signatureFile.Delete();
                    }
                }

                try
                {
                    // In der Zip-Datei liegt in einem eigenen Verzeichnis namens 'certificates'
                    var certSourceDirectoryPath = Path.Combine(certificatesCompleteSourceDirectoryPath, _ArchiveDirectoryName);
                    // The archive carries its own certificates folder, so the certificates end up
                    // one level deeper: for runtime path R the source is
                    // R/certificates/certificates.
                    if (!Directory.Exists(certSourceDirectoryPath))
                    {
                        var exceptionMessage = string.Format(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Error_DirectoryNotFound_Display, certSourceDirectoryPath);
                        WriteErrorMessage(exceptionMessage);
                        throw new BusinessLayerException(exceptionMessage);
                    }

                    // Zertifikatdateien auf ihren Fingerprint umbenennen
                    RenameCertificateFiles(certSourceDirectoryPath);

                    // kopieren, überschreiben nicht gestattet, kopieren der Dateiattribute, Unterverzeichnisse überschreiben
                    RENBETIX.Core.BusinessLayer.DirectoryCopyHelper.DirectoryCopy(certSourceDirectoryPath, DestinationDirectoryPath, true, true, true);
                    _logger.LORVENIADebug("UpdateCertificatesService.PrepareUpdate. sourceDirectoryPath '{0}' copied.", sourceRuntimeDirectoryPath);
                    WriteInfoMessage(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Message_ReadyToInstall_Display);

                    // The container type is recorded only after every earlier step has succeeded.
                    AddContainerTypeToResultModel(EnumFirmwareUpdateContainerType.Certificate);

                    return true;
                }
                finally
                {
                    // The whole extraction tree is removed whether the copy succeeded or threw,
                    // leaving only the copied files in the destination.
                    if (Directory.Exists(certificatesCompleteSourceDirectoryPath))
                    {
                        Directory.Delete(certificatesCompleteSourceDirectoryPath, true);
                    }
                }
            }
            catch
            {
                // Any failure from clearing, extraction, renaming or copying is reported, the
                // partly filled prepared directory is emptied, and the original exception is
                // rethrown unchanged.
                WriteErrorMessage(ModelTextBaseService.UpdateCertificatesService_PrepareUpdate_Exception_Display);

                DeletePreparedFilesDirectory();
                throw;
            }
        }

        /// <summary>
        /// Renames every .crt file at any depth under the directory to its certificate thumbprint,
        /// keeping the extension and the containing folder; a blank path throws.
        /// </summary>
        private void RenameCertificateFiles(string certSourceDirectoryPath)
        {
            if (string.IsNullOrWhiteSpace(certSourceDirectoryPath))
            {
                throw new ArgumentNullException(nameof(certSourceDirectoryPath));
            }

            foreach (var fileName in Directory.EnumerateFiles(certSourceDirectoryPath, "*" + CertificatesFileExtension, SearchOption.AllDirectories))
            {
                _logger.LORVENIATraceFormat("UpdateCertificatesService.RenameCertificateFiles. process file '{0}' ...", fileName);

                if (!File.Exists(fileName))
                {
                    _logger.LORVENIAWarn("UpdateCertificatesService.RenameCertificateFiles. file not found '{0}'", fileName);
                    continue;
                }

                // X509Certificate2 throws on a file it cannot read as a certificate, which ends
                // the loop and reaches the catch in PrepareUpdate.
                var cert = new X509Certificate2(fileName);
                if (string.IsNullOrWhiteSpace(cert?.Thumbprint))
                {
                    _logger.LORVENIAWarn("UpdateCertificatesService.RenameCertificateFiles. cert-thumbprint null '{0}'", fileName);
                    continue;
                }

                // The thumbprint is the hex SHA-1 hash of the certificate, so sub/root.crt becomes
                // sub/<thumbprint>.crt, and two files holding the same certificate map to the same
                // name.
                var newFileName = cert.Thumbprint + Path.GetExtension(fileName);
                var newFilePath = Path.Combine(Path.GetDirectoryName(fileName), newFileName);

                _logger.LORVENIATraceFormat("UpdateCertificatesService.RenameCertificateFiles. Rename file from '{0}' to '{1}' ...", fileName, newFilePath);

                // File.Move throws when the target already exists, so duplicate certificates in
                // one folder make the whole preparation fail and be cleaned up.
                File.Move(fileName, newFilePath);
            }
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Used both as the extraction directory name and as the folder name expected inside the
        /// archive.
        /// </summary>
        private static readonly string _ArchiveDirectoryName = "certificates";
        private static readonly string _FilenamePrefixInArchive = "ca_certificates_V";
        public static string CertificateDirectoryHistoryPattern = "yyyyMMdd";
        /// <summary>
        /// Only files with this extension are renamed in RenameCertificateFiles.
        /// </summary>
        public static readonly string CertificatesFileExtension = ".crt";

        private readonly ISystemversionGetHandler _SystemversionGetHandler;

        #endregion
    }

    #endregion
}
