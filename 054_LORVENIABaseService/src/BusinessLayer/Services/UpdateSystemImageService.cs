/*
 * Prepares and triggers an operating-system image update on top of the shared update base class.
 * PrepareUpdate takes one archive and one signature file from a source directory and checks that
 * their names match. It moves both into the prepared-files directory under a fixed name, validates
 * them and runs a preparation script, and any failure in that phase clears the prepared directory
 * again. GetAllPreparedFiles reports whether anything is prepared, and StartUpdate asks for a
 * device restart only when something is.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

internal class UpdateSystemImageService : UpdateBaseService, IUpdateSystemImageService
{
    /// <summary>
    /// The prefix selects candidate files in the source directory. _DestinationFilename is the
    /// fixed base name the files get after the move, and it is the name GetAllPreparedFiles looks
    /// for.
    /// </summary>
    private static readonly String _FilenamePrefixInArchive = "image_update_os";
    private static readonly String _DestinationFilename = "image_update_os";
    private readonly IRestartRequiredService _RestartRequiredService;

    protected override String DestinationDirectoryName => "os";

    public UpdateSystemImageService(IModelConfiguration modelConfiguration, ISysScriptRepository sysScriptRepository, IRestartRequiredService restartRequiredService) : base(modelConfiguration, sysScriptRepository)
    {
        _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
    }

    /// <summary>
    /// The system installs the prepared files when the device restarts, so starting the update
    /// requests that restart; false when nothing is prepared.
    /// </summary>
    public override bool StartUpdate()
    {
        // The check goes through GetAllPreparedFiles, so a missing or empty destination directory,
        // or an error while reading it, means no restart is requested and false is returned.
        if (GetAllPreparedFiles().Length == 0)
        {
            return false;
        }

        _RestartRequiredService.SetRestartDeviceIsRequired();
        return true;
    }

    public override Boolean PrepareUpdate(String sourceDirectoryPath)
    {
        if (sourceDirectoryPath == null)
        {
            throw new ArgumentNullException(nameof(sourceDirectoryPath));
        }
        // Fails before any file is touched when the base result model is not set; the container
        // type is added to it at the end of a successful prepare.
        if (_ResultModel == null)
        {
            throw new ArgumentNullException(nameof(_ResultModel));
        }

        _logger.LORVENIADebug("UpdateSystemImageService.PrepareUpdate sourceDirectoryPath '{0}' ...", sourceDirectoryPath);
        WriteInfoMessage(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Message_InProgress_Display);

        // The pattern is the prefix, any text, then the archive extension, so several versions of
        // the image in one source directory all match.
        var searchPattern = $"{_FilenamePrefixInArchive}*{_ArchiveFileExtension}";
        var archiveFiles = GetFiles(sourceDirectoryPath, searchPattern);
        if (archiveFiles.Length == 0)
        {
            var errorMessage = String.Format(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Error_FileNotFound_Display, _ArchiveFileExtension);
            WriteErrorMessage(errorMessage);
            throw new BusinessLayerException(errorMessage);
        }
        searchPattern = $"{_FilenamePrefixInArchive}*{_SignatureFileExtension}";
        var signatureFiles = GetFiles(sourceDirectoryPath, searchPattern);
        if (signatureFiles.Length == 0)
        {
            var errorMessage = String.Format(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Error_FileNotFound_Display, _SignatureFileExtension);
            WriteErrorMessage(errorMessage);
            throw new BusinessLayerException(errorMessage);
        }
        // Rejected only when the counts differ and there is not exactly one archive: 2 archives
        // with 3 signatures fail, while 1 archive with 2 signatures, or 2 with 2, pass. In every
        // passing case only the first entry of each array is used below.
        if (archiveFiles.Length != signatureFiles.Length && archiveFiles.Length != 1)
        {
            WriteErrorMessage(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Error_FileCoundInvalid_Display);
            throw new BusinessLayerException(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Error_FileCoundInvalid_Display);
        }

        var archiveFile = archiveFiles.First();
        var signatureFile = signatureFiles.First();

        var filenameWithoutExtensionTarFile = Path.GetFileNameWithoutExtension(archiveFile.Name);
        var filenameWithoutExtensionSigFile = Path.GetFileNameWithoutExtension(signatureFile.Name);
        // Names are compared without extension and ignoring case, so the chosen archive and
        // signature must share a base name, e.g. the prefix followed by "_A" and "_a".
        if (!filenameWithoutExtensionTarFile.Equals(filenameWithoutExtensionSigFile, StringComparison.OrdinalIgnoreCase))
        {
            WriteErrorMessage(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Error_FileNamesInvalid_Display);
            throw new BusinessLayerException(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Error_FileNamesInvalid_Display);
        }

        _logger.LORVENIADebug("UpdateSystemImageService.PrepareUpdate copy ...");

        // Earlier prepared files are cleared before the new pair is moved in, so the directory
        // that GetAllPreparedFiles checks holds only this run's files.
        DeletePreparedFilesDirectory();
        try
        {
            //copy files
            var destinationTarFilePath = MoveFileToDestinationDirectory(archiveFile.FullName, _DestinationFilename + Path.GetExtension(archiveFile.Name));
            // Both files get the fixed destination base name and keep their own extension, so the
            // later steps and GetAllPreparedFiles do not depend on the source file names.
            var destinationSigFilePath = MoveFileToDestinationDirectory(signatureFile.FullName, _DestinationFilename + Path.GetExtension(signatureFile.Name));

            AfterPrepare(destinationTarFilePath, destinationSigFilePath);
            var baseName = Path.GetFileNameWithoutExtension(destinationTarFilePath);
            // The script repository receives only the base name of the moved archive. It returns
            // null on success or an error text, which is wrapped in the display message and
            // thrown.
            var errorMessagePrepareSigFile = _SysScriptRepository.PrepareUpdateSystemImage(baseName);
            if (errorMessagePrepareSigFile != null)
            {
                var errorMessage = String.Format(ModelTextBaseService.UpdateSystemImageService_StartUpdate_Message_Display, errorMessagePrepareSigFile);
                WriteErrorMessage(errorMessage);
                throw new BusinessLayerException(errorMessage);
            }

            _logger.LORVENIADebug("UpdateSystemImageService.PrepareUpdate sourceDirectoryPath '{0}' completed.", sourceDirectoryPath);
            // Preparing already flags the restart, so the restart is requested even if StartUpdate
            // is never called.
            _RestartRequiredService.SetRestartDeviceIsRequired();
            WriteInfoMessage(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Message_ReadyToInstall_Display);
            AddContainerTypeToResultModel(EnumFirmwareUpdateContainerType.OS);
            return true;
        }
        catch
        {
            // Any failure after the old files were cleared lands here, including failed
            // validation, a script error and the exception thrown just above. It writes a general
            // error, removes the partly prepared files so GetAllPreparedFiles reports nothing, and
            // rethrows the original exception.
            WriteErrorMessage(ModelTextBaseService.UpdateSystemImageService_PrepareUpdate_Exception_Display);
            DeletePreparedFilesDirectory();

            throw;
        }
    }

    /// <summary>
    /// Turns a negative ValidateFiles result into an exception so that the failure takes the catch
    /// path of PrepareUpdate, which cleans up the prepared directory.
    /// </summary>
    private void AfterPrepare(String tarFilePath, String sigFilePath)
    {
        if (!ValidateFiles(tarFilePath, sigFilePath))
        {
            throw new Exception($"{nameof(UpdateSystemImageService)}.{nameof(AfterPrepare)} File-Validation failed.");
        }
    }

    public override FileInfo[] GetAllPreparedFiles()
    {
        try
        {
            _logger.LORVENIADebug("UpdateSystemImageService.GetAllPreparedFiles '{0}' ...", DestinationDirectoryPath);

            // Directory exists?
            var destinationDirectory = new DirectoryInfo(DestinationDirectoryPath);
            if (!destinationDirectory.Exists)
            {
                return Array.Empty<FileInfo>();
            }
            // Directory contains files?
            if (destinationDirectory.GetFiles("*", SearchOption.TopDirectoryOnly)?.Length == 0)
            {
                return Array.Empty<FileInfo>();
            }

            // Destination file
            var destinationFile = new FileInfo(Path.Combine(DestinationDirectoryPath, _DestinationFilename + _ArchiveFileExtension));
            // Any file at the top level of the directory counts as prepared. The returned entry
            // always points at the fixed archive name, and its existence is not checked here.
            _logger.LORVENIADebug($"{nameof(UpdateSystemImageService)}.{nameof(GetAllPreparedFiles)} files exists.");

            return [destinationFile];
        }
        catch (Exception ex)
        {
            // Errors while reading the directory are logged and treated as nothing prepared.
            _logger.LORVENIAFatal($"{nameof(UpdateSystemImageService)}.{nameof(GetAllPreparedFiles)}", ex);
        }
        return Array.Empty<FileInfo>();
    }
}
