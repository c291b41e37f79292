/*
 * Provides the shared groundwork for update preparers. A derived class supplies
 * DestinationDirectoryName, PrepareUpdate and StartUpdate, and uses the protected helpers to
 * locate, check, unpack and move files. Setup must come first: until it is called, _ResultModel is
 * null, the message writers do nothing, and AddContainerTypeToResultModel throws. Prepared files
 * are moved into UpdateDirPath combined with DestinationDirectoryName, listed from there by
 * GetAllPreparedFiles and removed by DeletePreparedFilesDirectory. FindRuntimeSourceDirectoryPath
 * chooses an architecture subfolder of an update source and fails when it does not exist.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using ICSharpCode.SharpZipLib.Tar;
using System;
using System.IO;
using System.Reflection;
using System.Text;


namespace LORVENIA.Base.Service.BusinessLayer.Services;

internal abstract class UpdateBaseService : IUpdateBaseService
{
    protected static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(),
                                                                                  GlobalConst.LoggerNameService);

    protected readonly ISysScriptRepository _SysScriptRepository;
    protected readonly IModelConfiguration _ModelConfiguration;


    /// <summary>
    /// Shared mutable result for the current update; the message writers and
    /// AddContainerTypeToResultModel write into it. It is replaced on each Setup call.
    /// </summary>
    protected FirmwareUpdateResultModel? _ResultModel;


    protected abstract string DestinationDirectoryName { get; }
    /// <summary>
    /// Recomputed on each access from configuration, so a changed UpdateDirPath takes effect
    /// immediately. For example, "/upd" and a name "app" give "/upd/app".
    /// </summary>
    protected virtual string DestinationDirectoryPath => Path.Combine(_ModelConfiguration.UpdateDirPath, DestinationDirectoryName);
    protected readonly string _SignatureFileExtension = ".signature";
    protected readonly string _ArchiveFileExtension = ".tar";




    public UpdateBaseService(IModelConfiguration modelConfiguration,
                              ISysScriptRepository sysScriptRepository)
        : base()
    {
        _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
        _SysScriptRepository = sysScriptRepository ?? throw new ArgumentNullException(nameof(sysScriptRepository));
    }

    public void Setup(FirmwareUpdateResultModel firmwareUpdateResultModel)
    {
        _ResultModel = firmwareUpdateResultModel ?? throw new ArgumentNullException(nameof(firmwareUpdateResultModel));
    }

    public abstract bool PrepareUpdate(string sourceDirectoryPath);

    /// <summary>
    /// Searches recursively through subdirectories. A missing directory yields an empty array,
    /// while an exception is logged and yields null, so callers must handle both.
    /// </summary>
    public virtual FileInfo[] GetAllPreparedFiles()
    {
        try
        {
            _logger.LORVENIADebug("GetAllPreparedFiles Directory '{0}' ...", DestinationDirectoryPath);
            DirectoryInfo directoryInfo = new(DestinationDirectoryPath);
            if (!directoryInfo.Exists)
            {
                return Array.Empty<FileInfo>();
            }

            FileInfo[] preparedFileInfos = directoryInfo.GetFiles("*", SearchOption.AllDirectories);
            _logger.LORVENIADebug("GetAllPreparedFiles Directory '{0}' '{1}' Files found", DestinationDirectoryPath, preparedFileInfos?.Length.ToString());
            return preparedFileInfos;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal(nameof(GetAllPreparedFiles), ex);
        }

        return null;
    }

    public virtual void DeletePreparedFilesDirectory()
    {
        DeleteDirectory(DestinationDirectoryPath);
    }

    /// <summary>
    /// The source path must not be blank. The target name defaults to the source file name and is
    /// always passed through SanitizeFilename with "_" as the replacement.
    /// </summary>
    protected string? MoveFileToDestinationDirectory(string sourceFilepath, string? targetFilename = null)
    {
        if (string.IsNullOrWhiteSpace(sourceFilepath))
        {
            throw new ArgumentNullException(nameof(sourceFilepath));
        }

        if (string.IsNullOrWhiteSpace(targetFilename))
        {
            targetFilename = Path.GetFileName(sourceFilepath);
        }
        targetFilename = FileHelper.SanitizeFilename(targetFilename, "_");
        string destinationFilepath = Path.Combine(DestinationDirectoryPath, targetFilename);
        _logger.LORVENIADebug("MoveFileToDestinationDirectory '{0}' to '{1}' ...", sourceFilepath, destinationFilepath);
        // The destination directory is created on demand, so the first move into an empty update
        // area works.
        if (!Directory.Exists(DestinationDirectoryPath))
        {
            Directory.CreateDirectory(DestinationDirectoryPath);
        }
        // Overwrite is enabled, so an earlier prepared file with the same sanitized name is
        // replaced.
        File.Move(sourceFilepath, destinationFilepath, true);
        _logger.LORVENIADebug("MoveFileToDestinationDirectory successfully.");
        return destinationFilepath;
    }



    #region Info message
    /// <summary>
    /// Replaces any previous Message rather than appending, and leaves IsSucceeded untouched. It is
    /// a no-op before Setup or for a blank text.
    /// </summary>
    protected void WriteInfoMessage(string message)
    {
        if (_ResultModel == null)
        {
            return;
        }

        if (string.IsNullOrWhiteSpace(message))
        {
            return;
        }

        _ResultModel.Message = message;
        _logger.LORVENIAInfo(message);
    }
    protected void WriteErrorMessage(string message)
    {
        if (_ResultModel == null)
        {
            return;
        }

        if (string.IsNullOrWhiteSpace(message))
        {
            return;
        }

        _ResultModel.Message = message;
        // Marks the whole result as failed. Nothing in this class sets IsSucceeded back to true.
        _ResultModel.IsSucceeded = false;
        _logger.LORVENIAError(message);
    }

    #endregion


    protected static FileInfo[] GetFiles(string sourceDirectoryPath, string searchPattern)
    {
        // The pattern is checked before the directory, so a blank pattern throws even when the
        // directory is blank too.
        if (string.IsNullOrWhiteSpace(searchPattern))
        {
            throw new ArgumentNullException(nameof(searchPattern));
        }

        if (string.IsNullOrWhiteSpace(sourceDirectoryPath))
        {
            return Array.Empty<FileInfo>();
        }

        DirectoryInfo sourceDirectoryInfo = new(sourceDirectoryPath);

        // Only the top level is searched. A directory path that does not exist makes GetFiles
        // throw rather than return empty.
        FileInfo[] matchingFileInfos = sourceDirectoryInfo.GetFiles(searchPattern, SearchOption.TopDirectoryOnly);
        if (matchingFileInfos == null || matchingFileInfos.Length == 0)
        {
            _logger.LORVENIADebug("UpdateBaseService.GetFiles Keine {0} Datei(en) in '{1}' gefunden", searchPattern, sourceDirectoryInfo.FullName);
            return Array.Empty<FileInfo>();
        }

        _logger.LORVENIADebug("UpdateBaseService.GetFiles {0} Datei(en) für '{1}' in '{2}' gefunden", matchingFileInfos.Length.ToString(), searchPattern, sourceDirectoryInfo.FullName);

        return matchingFileInfos;
    }

    /// <summary>
    /// Löscht alle Dateien im Directory
    /// </summary>
    /// <param name="directoryPath"></param>
    protected static void DeleteAllFilesFromDirectory(string directoryPath)
    {
        if (string.IsNullOrWhiteSpace(directoryPath))
        {
            return;
        }

        try
        {
            DirectoryInfo directoryInfo = new(directoryPath);
            if (!directoryInfo.Exists)
            {
                return;
            }
            _logger.LORVENIADebug("DeleteAllFilesFromDirectory Directory '{0}' ...", directoryInfo.FullName);

            // Only files directly in the directory are deleted; subdirectories and their contents
            // stay.
            foreach (var fileInfo in directoryInfo.GetFiles())
            {
                try
                {
                    if (fileInfo.Exists)
                    {
                        fileInfo.Delete();
                        _logger.LORVENIADebug("DeleteAllFilesFromDirectory File '{0}' deleted.", fileInfo.FullName);
                    }
                }
                catch (Exception ex)
                {
                    // A file that cannot be deleted is logged, and the loop goes on with the next
                    // file.
                    _logger.LORVENIAFatal("DeleteAllFilesFromDirectory File.Delete '" + fileInfo.FullName + "'", ex);
                }
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("DeleteAllFilesFromDirectory '" + directoryPath + "'", ex);
        }
    }

    protected void AddContainerTypeToResultModel(EnumFirmwareUpdateContainerType addedContainerType)
    {
        // Both a missing Setup and a null list throw; nameof yields just "SuccessfulPreparedTypes"
        // as the parameter name.
        if (_ResultModel?.SuccessfulPreparedTypes == null)
        {
            throw new ArgumentNullException(nameof(_ResultModel.SuccessfulPreparedTypes));
        }

        // The list is kept free of duplicates, so repeated preparation of one container type adds
        // it once.
        if (!_ResultModel.SuccessfulPreparedTypes.Contains(addedContainerType))
        {
            _ResultModel.SuccessfulPreparedTypes.Add(addedContainerType);
        }
    }

    protected bool ValidateFiles(string tarFilePath, string sigFilePath)
    {
        if (string.IsNullOrWhiteSpace(tarFilePath))
        {
            throw new BusinessLayerException(ModelTextBaseService.FirmwareService_ValidateFirmwareFiles_Error_MissingUploadTarFile_Display);
        }

        if (string.IsNullOrWhiteSpace(sigFilePath))
        {
            throw new BusinessLayerException(ModelTextBaseService.FirmwareService_ValidateFirmwareFiles_Error_MissingUploadSigFile_Display);
        }

        // sigFilePath is only checked for blank; it is not passed on to the signature check.
        _logger.LORVENIADebug("ValidateFiles tar '{0}' signature '{1}' ...", tarFilePath, sigFilePath);

        // Verify signature of tar file
        WriteInfoMessage(ModelTextBaseService.UpdateBaseService_ValidateFiles_Message_ValidateSignature_Display);
        var filename = Path.GetFileNameWithoutExtension(tarFilePath);
        var directoryName = Path.GetDirectoryName(tarFilePath);
        // The check receives the tar path without its extension. For example, "/upd/fw.tar"
        // becomes "/upd/fw", and the script repository is left to find the matching files from
        // that base path.
        string directoryPath = Path.Combine(directoryName, filename);

        // A failed check throws instead of returning false, so this method either returns true or
        // throws.
        if (!_SysScriptRepository.CheckFirmware(directoryPath))
        {
            throw new BusinessLayerException(ModelTextBaseService.FirmwareService_ValidateFirmwareFiles_Error_ValidateSignature_Display);
        }

        WriteInfoMessage(ModelTextBaseService.UpdateBaseService_ValidateFiles_Message_ValidateSignatureSuccess_Display);
        _logger.LORVENIADebug("{0}. '{1}'", ModelTextBaseService.UpdateBaseService_ValidateFiles_Message_ValidateSignatureSuccess_Display, tarFilePath);

        return true;
    }

    protected void ExtractTar(string tarFilePath, string extractDirectoryPath)
    {
        if (string.IsNullOrWhiteSpace(tarFilePath))
        {
            throw new ArgumentNullException(nameof(tarFilePath));
        }

        if (string.IsNullOrWhiteSpace(extractDirectoryPath))
        {
            throw new ArgumentNullException(nameof(extractDirectoryPath));
        }

        //check extractDirectory
        if (Directory.Exists(extractDirectoryPath))
        {
            // The target directory is deleted recursively and recreated, so files from an earlier
            // extraction never mix with the new contents.
            Directory.Delete(extractDirectoryPath, true);
        }
        Directory.CreateDirectory(extractDirectoryPath);

        _logger.LORVENIADebug("UpdateBaseService.ExtractTar '{0}' to '{1}' ...", tarFilePath, extractDirectoryPath);
        // UTF-8 is used to decode entry names. Both the stream and the archive are disposed even
        // if extraction throws.
        using (Stream inStream = File.OpenRead(tarFilePath))
        using (TarArchive tarArchive = TarArchive.CreateInputTarArchive(inStream, Encoding.UTF8))
        {
            tarArchive.ExtractContents(extractDirectoryPath);
        }
        _logger.LORVENIADebug("UpdateBaseService.ExtractTar '{0}' completed", tarFilePath);
    }

    /// <summary>
    /// Löscht Directory
    /// </summary>
    /// <param name="directoryPath"></param>
    private void DeleteDirectory(string directoryPath)
    {
        if (string.IsNullOrWhiteSpace(directoryPath))
        {
            return;
        }

        try
        {
            if (Directory.Exists(directoryPath))
            {
                // Deletes recursively; exceptions are logged only, so callers cannot tell whether
                // the directory is gone.
                Directory.Delete(directoryPath, true);
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal(nameof(DeleteDirectory), ex);
        }
    }

    public static string FindRuntimeSourceDirectoryPath(string rootSourceDirectoryPath, SystemversionModel systemversionModel)
    {
        if (string.IsNullOrWhiteSpace(rootSourceDirectoryPath))
        {
            throw new ArgumentNullException(nameof(rootSourceDirectoryPath));
        }
        if (systemversionModel == null)
        {
            throw new ArgumentNullException(nameof(systemversionModel));
        }

        var operatingSystem = systemversionModel.OperatingSystem;
        var architecture = systemversionModel.Architecture;

        _logger.LORVENIATraceFormat("UpdateBaseAppService.FindRuntimeSourceDirectoryPath rootSourceDirectoryPath '{0}' OperatingSystem '{1}' Architecture '{2}' ...",
                                   rootSourceDirectoryPath, operatingSystem, architecture);

        string specificFirmwareDirectory;
        // Linux only needs to appear within the operating system text, case-insensitively, while
        // the architecture must equal "aarch64" exactly apart from case.
        if (operatingSystem.Contains("linux", StringComparison.OrdinalIgnoreCase) // FirmwareUpdateOperatingSystemType.Linux
           && string.Equals(architecture, "aarch64", StringComparison.OrdinalIgnoreCase)) // FirmwareUpdateArchitectureType.Aarch64
        {
            specificFirmwareDirectory = "linux-arm64";
        }
        else
        {
            // With an empty subfolder, Path.Combine returns the root itself, so any other platform
            // uses the root directory directly.
            specificFirmwareDirectory = string.Empty;
        }

        string runtimeSourceDirectoryPath = Path.Combine(rootSourceDirectoryPath, specificFirmwareDirectory);
        _logger.LORVENIADebug("UpdateBaseAppService.FindRuntimeSourceDirectoryPath OperatingSystem '{0}' Architecture '{1}'. searching for firmware directory '{2}' ...",
                               operatingSystem, architecture, runtimeSourceDirectoryPath);

        if (!Directory.Exists(runtimeSourceDirectoryPath))
        {
            // The error message is formatted with the subfolder name, which is empty for platforms
            // other than linux-arm64.
            throw new BusinessLayerException(string.Format(ModelTextBaseService.UpdateNetcoreAppService_PrepareUpdate_Error_FirmwareArchitecture_NotFound_Display, specificFirmwareDirectory));
        }

        _logger.LORVENIADebug("UpdateBaseAppService.FindRuntimeSourceDirectoryPath use firmware from directory '{0}'", runtimeSourceDirectoryPath);

        return runtimeSourceDirectoryPath;
    }

    public abstract bool StartUpdate();
}
