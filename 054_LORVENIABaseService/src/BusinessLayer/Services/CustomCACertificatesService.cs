/*
 * Manages a configured directory of custom CA certificate files: it lists them, stores uploads,
 * returns or deletes single files, wipes the directory and triggers installation. Each public
 * method resolves the same directory from IModelConfiguration.CustomCACertificatesDirPath, so the
 * directory is the only state shared between calls. An upload passes a chain of checks in order
 * (argument presence, size, required system patch, extension, X.509 decoding, thumbprint) before
 * anything touches the disk, and is stored under the certificate's thumbprint instead of the
 * client's name. StartUpdate delegates installation of the stored files to ISysScriptRepository
 * and turns a returned error text into a BusinessLayerException.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using RENBETIX.Core.BusinessLayer;
using System;
using System.IO;
using log4net;
using System.Reflection;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    /// <summary>
    /// Most failures are logged and rethrown as BusinessLayerException with a localized message;
    /// GetAll and FactoryReset instead signal failure through null and false.
    /// </summary>
    public class CustomCACertificatesService : ICustomCACertificatesService
    {
        #region Private Properties

        /// <summary>
        /// Logging-Instanz (log4net)
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Supplies CustomCACertificatesDirPath, read afresh by every operation rather than cached.
        /// </summary>
        private readonly IModelConfiguration _ModelConfiguration;
        private readonly ISystemImageService _SystemImageService;
        private readonly ISysScriptRepository _SysScriptRepository;

        /// <summary>
        /// Compared case-insensitively, so "root.CRT" is accepted as well as "root.crt".
        /// </summary>
        public static readonly string CertificatesFileExtension = ".crt";

        /// <summary>
        /// Max. FilSize 1024 * 512 = 524288 = 512 Kilobytes
        /// </summary>
        private readonly int _MaxBytesFileSize = 524288;

        /// <summary>
        /// Benötigte letzt installierte Systempatch
        /// </summary>
        private readonly string _RequiredSystemPatch = "00010";

        #endregion Private Properties

        #region Konstruktor

        /// <summary>
        /// All three dependencies are mandatory; a null one fails construction immediately with
        /// ArgumentNullException.
        /// </summary>
        public CustomCACertificatesService(IModelConfiguration modelConfiguration, ISystemImageService systemImageService, ISysScriptRepository sysScriptRepository)
        {
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
            _SystemImageService = systemImageService ?? throw new ArgumentNullException(nameof(systemImageService));
            _SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));
        }

        #endregion Konstruktor

        /// <summary>
        /// Returns an empty array when the directory does not exist yet, but null when listing
        /// throws, so callers must handle both.
        /// </summary>
        public CustomCACertificateModel[] GetAll()
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(_ModelConfiguration.CustomCACertificatesDirPath);
                // Lists every file in the top level, not just .crt files, so anything placed there
                // by other means also appears.
                FileInfo[] fileInfos = GetAllFiles(directoryInfo);
                return CreateCertificateFileModels(fileInfos);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("CustomCACertificatesService.GetAll", e);
            }
            return null;
        }

        /// <summary>
        /// Stores a certificate file after validation; on any failure nothing is written and a
        /// BusinessLayerException (or ArgumentNullException for missing input) is raised.
        /// </summary>
        public void UploadFile(CustomCACertificateFileModel uploadFileModel)
        {
            if (uploadFileModel == null)
            {
                throw new ArgumentNullException(nameof(uploadFileModel));
            }

            if (uploadFileModel.FileContent == null)
            {
                throw new ArgumentNullException(nameof(uploadFileModel.FileContent));
            }

            if (string.IsNullOrWhiteSpace(uploadFileModel.FileName))
            {
                throw new ArgumentNullException(nameof(uploadFileModel.FileName));
            }

            // Only strictly larger content is rejected, so a file of exactly 524288 bytes is still
            // accepted.
            if (uploadFileModel.FileContent.Length > _MaxBytesFileSize)
            {
                throw new BusinessLayerException(ModelTextBaseService.CustomCACertificatesService_UploadFile_Error_MaxFileSize);
            }

            // Upload is refused unless the system image reports patch "00010" as installed; this
            // happens before the content is even parsed.
            if (!_SystemImageService.IsSystemPatchInstalled(_RequiredSystemPatch))
            {
                _logger.LORVENIAError("CustomCACertificatesService.UploadFile Systempatch '{0}' nicht installiert.", null, _RequiredSystemPatch);
                throw new BusinessLayerException(string.Format(ModelTextBaseService.CustomCACertificatesService_IsSystemPatchInstalled_Error_Create, _RequiredSystemPatch));
            }

            #region Überprüfung gültiges Zertifikat!

            // Path.GetExtension returns the last dot segment including the dot, e.g. "ca.pem.crt"
            // gives ".crt" and "ca" gives an empty string, which fails the check below.
            var fileExtension = Path.GetExtension(uploadFileModel.FileName)?.ToLowerInvariant();

            if (string.IsNullOrWhiteSpace(fileExtension) || !fileExtension.EndsWith(CertificatesFileExtension, StringComparison.OrdinalIgnoreCase))
            {
                _logger.LORVENIAError("CustomCACertificatesService.UploadFile FileExtension '{0}' empty or not allowed.", null, fileExtension ?? string.Empty);
                throw new BusinessLayerException(string.Format(ModelTextBaseService.CustomCACertificatesService_UploadFile_Error_InvalidFileExtension, fileExtension ?? string.Empty));
            }

            X509Certificate2 decodedCertificate;
            try
            {
                // Decoding proves the bytes form a readable certificate; any decoding exception is
                // logged and replaced by a generic business error, hiding the parser's details
                // from the caller.
                decodedCertificate = new X509Certificate2(uploadFileModel.FileContent);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("CustomCACertificatesService.UploadFile X509Certificate2", e);
                throw new BusinessLayerException(ModelTextBaseService.CustomCACertificatesService_X509Certificate2_Error_Create);
            }

            // The thumbprint becomes the stored file name, so an upload without one cannot be
            // named and is rejected.
            if (string.IsNullOrWhiteSpace(decodedCertificate?.Thumbprint))
            {
                _logger.LORVENIAError("CustomCACertificatesService.UploadFile. certificate thumbprint null");
                throw new BusinessLayerException(ModelTextBaseService.CustomCACertificatesService_ThumbprintNull_Error_Create);
            }
            #endregion Überprüfung gültiges Zertifikat!

            var directoryInfo = new DirectoryInfo(_ModelConfiguration.CustomCACertificatesDirPath);
            // Creates the directory on first upload, since FactoryReset may have removed it.
            CreateDirectoryIfNotExists(directoryInfo);

            // The client's file name is discarded except for its extension, whose original casing
            // is kept; e.g. "MyRoot.CRT" becomes "<thumbprint>.CRT".
            var safeFileName = decodedCertificate.Thumbprint + Path.GetExtension(uploadFileModel.FileName);
            var newFilePath = Path.Combine(directoryInfo.FullName, safeFileName);

            try
            {
                _logger.LORVENIADebug("CCustomCACertificatesService.UploadFile to '{0}' ...", newFilePath);
                // WriteAllBytes overwrites an existing file, so uploading the same certificate
                // again replaces the earlier copy instead of creating a duplicate.
                File.WriteAllBytes(newFilePath, uploadFileModel.FileContent);
                _logger.LORVENIAInfo("CA-Certificate-File '{0}' uploaded.", safeFileName);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("CustomCACertificatesService.UploadFile File.Write '{0}'", e, newFilePath);
                throw new BusinessLayerException(string.Format(ModelTextBaseService.CustomCACertificatesService_UploadFile_Error_WriteFile, safeFileName));
            }
        }

        /// <summary>
        /// Returns the bytes and name of one stored file; a missing file is an error here, unlike
        /// in DeleteFile.
        /// </summary>
        public CustomCACertificateFileModel DownloadFile(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            // The name passed in is run through FileHelper.SanitizeFilename before being joined to
            // the directory, and the sanitized name is what the returned model carries.
            filename = FileHelper.SanitizeFilename(filename, String.Empty);

            string filePath = Path.Combine(_ModelConfiguration.CustomCACertificatesDirPath, filename);
            if (!File.Exists(filePath))
            {
                _logger.LORVENIAError("CustomCACertificatesService.DownloadFile File not found '{0}'", null, filePath);
                throw new BusinessLayerException(string.Format(ModelTextBaseService.CustomCACertificatesService_Error_FileNotFound, filename));
            }

            try
            {
                var model = new CustomCACertificateFileModel
                {
                    FileContent = File.ReadAllBytes(filePath),
                    FileName = filename
                };

                _logger.LORVENIAInfo("CA-Certificate-File '{0}' downloaded.", filename);
                return model;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("CustomCACertificatesService.DownloadFile File.Read '{0}'", e, filePath);
                throw new BusinessLayerException(string.Format(ModelTextBaseService.CustomCACertificatesService_DownloadFile_Error_ReadFile, filename));
            }
        }

        /// <summary>
        /// Deleting a file that does not exist is treated as success and only logged at debug
        /// level, so repeated deletes are harmless.
        /// </summary>
        public void DeleteFile(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                throw new ArgumentNullException(nameof(filename));
            }

            // Uses the same sanitizing and path joining as DownloadFile, so a name obtained from
            // GetAll resolves to the same file in both.
            filename = FileHelper.SanitizeFilename(filename, String.Empty);

            string filePath = Path.Combine(_ModelConfiguration.CustomCACertificatesDirPath, filename);
            try
            {
                if (!File.Exists(filePath))
                {
                    _logger.LORVENIADebug("CustomCACertificatesService.DeleteFile File not found '{0}'", null, filePath);
                    return;
                }

                File.Delete(filePath);

                _logger.LORVENIAInfo("CA-Certificate-File '{0}' deleted.", filename);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("CustomCACertificatesService.DeleteFile File.Write '{0}'", e, filePath);
                throw new BusinessLayerException(string.Format(ModelTextBaseService.CustomCACertificatesService_DeleteFile_Error_DeleteFile, filename));
            }
        }

        /// <summary>
        /// Removes the whole certificate directory recursively, including any file not uploaded
        /// through this service; returns true when it was already absent and false only if deletion
        /// threw.
        /// </summary>
        public bool FactoryReset()
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(_ModelConfiguration.CustomCACertificatesDirPath);
                if (!directoryInfo.Exists)
                {
                    _logger.LORVENIADebug("CustomCACertificatesService.DeleteFile Directory not found '{0}'", null, directoryInfo.FullName);
                    return true;
                }

                directoryInfo.Delete(true);
                return true;
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("CustomCACertificatesService.FactoryReset", e);
            }
            return false;
        }

        /// <summary>
        /// Asks the system script repository to install the stored certificates; success is
        /// signalled by a null error text.
        /// </summary>
        public bool StartUpdate()
        {
            _logger.LORVENIAInfo("CustomCACertificatesService.StartUpdate ...");
            string errorMessage = _SysScriptRepository.UpdateCustomCertificates();
            // Any non-null result, even an empty string, counts as failure and is wrapped into the
            // localized display message that is both logged and thrown.
            if (errorMessage == null)
            {
                _logger.LORVENIAInfo("CustomCACertificatesService.StartUpdate Zertifikat erfolgreich installiert");
                return true;
            }

            string displayMessage = string.Format(ModelTextBaseService.CustomCACertificatesService_StartUpdate_Message_Display, errorMessage);
            _logger.LORVENIAError(displayMessage);
            throw new BusinessLayerException(displayMessage);
        }

        #region Private-Methods

        /// <summary>
        /// Wraps the directory listing so that a missing directory yields an empty array instead of
        /// the exception GetFiles would raise.
        /// </summary>
        private FileInfo[] GetAllFiles(DirectoryInfo directoryInfo)
        {
            if (directoryInfo == null)
            {
                throw new ArgumentNullException(nameof(directoryInfo));
            }

            List<FileInfo> fileInfoList = new List<FileInfo>();

            if (!directoryInfo.Exists)
            {
                return fileInfoList.ToArray();
            }

            FileInfo[] fileInfos = directoryInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly);
            fileInfoList.AddRange(fileInfos);

            return fileInfoList.ToArray();
        }

        /// <summary>
        /// Maps each file to its name and last write time only; file contents are not read or
        /// decoded when listing.
        /// </summary>
        private CustomCACertificateModel[] CreateCertificateFileModels(FileInfo[] fileInfos)
        {
            if (fileInfos == null)
            {
                // Kept as a guard only: GetAllFiles never returns null, so GetAll receives an
                // array in every non-throwing case.
                return null;
            }

            List<CustomCACertificateModel> fileModels = new List<CustomCACertificateModel>();
            foreach (var fileInfo in fileInfos)
            {
                fileModels.Add(new CustomCACertificateModel()
                {
                    FileName = fileInfo.Name,
                    LastChange = fileInfo.LastWriteTime
                });
            }
            return fileModels.ToArray();
        }

        /// <summary>
        /// Used by UploadFile; a creation failure is reported with only the directory's short name
        /// to the caller while the full path goes to the log.
        /// </summary>
        private void CreateDirectoryIfNotExists(DirectoryInfo directoryInfo)
        {
            if (directoryInfo == null)
            {
                throw new ArgumentNullException(nameof(directoryInfo));
            }

            try
            {
                if (!directoryInfo.Exists)
                {
                    directoryInfo.Create();
                    _logger.LORVENIADebug("CustomCACertificatesService.CreateDirectoryIfNotExists '{0}' created", directoryInfo.FullName);
                }
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("CustomCACertificatesService.UploadFile CreateDirectory '{0}'", e, directoryInfo.FullName);
                throw new BusinessLayerException(string.Format(ModelTextBaseService.CustomCACertificatesService_CreateDirectory_Error_Create, directoryInfo.Name));
            }
        }

        #endregion Private-Methods
    }
}
