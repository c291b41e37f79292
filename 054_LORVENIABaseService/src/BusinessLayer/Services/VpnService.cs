/*
 * Manages VPN configuration files, either single .ovpn files or .zip archives, in the configured
 * VPN directory: it uploads, lists, downloads and deletes them and switches one of them on or off.
 * A file is marked active only by its "active_" name prefix. Activating a file also copies or
 * extracts it into the separate system VPN directory, where its single .ovpn file is renamed to
 * ctivpn.conf. ActivateFile first calls DisableAll, which empties the system directory and strips
 * the prefix from every active file, and then Enable sets up the chosen file. Most public
 * operations first ask ISystemInfoService to check the system image version and return null or
 * nothing when it refuses.
 */
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Base.Service.Resources;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class VpnService : IVpnService
{
    /// <summary>
    /// One static logger is shared by all instances, resolved from the entry assembly and the
    /// service logger name.
    /// </summary>
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), Globals.GlobalConst.LoggerNameService);

    private readonly ISystemInfoService _SystemInfoService;
    private readonly IModelConfiguration _ModelConfiguration;

    /// <summary>
    /// This is the fixed name the activated .ovpn file gets in the system VPN directory; the
    /// migration step moves an existing file of this name from the older system configuration path.
    /// </summary>
    private readonly String _VpnSystemConfFileName = "ctivpn.conf";

    /// <summary>
    ///     see https://openvpn.net/as-docs/documentation.html#vpn-protocol
    /// </summary>
    public static String VpnFileExtension { get; } = "ovpn";
    public static String ArchivFileExtension { get; } = "zip";

    public static String VpnFileActivePrefix { get; } = "active_";
    /// <summary>
    /// Holds ".ovpn" and ".zip", compared against the lower-cased extension in UploadFile. It is
    /// built from the two properties above, which are initialized first because static initializers
    /// run in textual order; placed above them, it would hold only "." twice.
    /// </summary>
    public static String[] AllowedUploadFileExtensions { get; private set; } = [$".{VpnFileExtension}", $".{ArchivFileExtension}"];

    /// <summary>
    /// 512 * 1024 = 524,288 bytes, and an upload of exactly that size is still accepted.
    /// </summary>
    private readonly Int32 _MaxBytesVpnFileSize = 512 * 1024; // Max size 512kb
    /// <summary>
    /// This is both the number of top-level .ovpn entries an uploaded zip must contain and the
    /// number of .ovpn files Enable must find after copying or extracting.
    /// </summary>
    private readonly Int32 _CountExpectedConfigFiles = 1;

    private readonly Version _RequiredSystemImageVersion = new("1.0.7");

    public VpnService(IModelConfiguration modelConfiguration, ISystemInfoService systemInfoService)
    {
        _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
        _SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));
    }

    public VpnFileModel[] GetAll()
    {
        // Null means either a refused version check or a logged error. An empty array means the
        // directory is missing or holds no .zip or .ovpn files.
        if (!_SystemInfoService.CheckSystemImageVersion(_RequiredSystemImageVersion))
        {
            return null;
        }

        try
        {
            var vpnConfigDirectoryInfo = new DirectoryInfo(_ModelConfiguration.VpnConfigDirPath);
            var files = GetAllVpnConfigFiles(vpnConfigDirectoryInfo);
            return CreateVpnFileModels(files);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"VPNService.GetAll", ex);
        }
        return null;
    }

    public void ActivateFile(String filename)
    {
        if (String.IsNullOrWhiteSpace(filename))
        {
            throw new ArgumentNullException(nameof(filename));
        }

        if (!_SystemInfoService.CheckSystemImageVersion(_RequiredSystemImageVersion))
        {
            return;
        }

        filename = CleanInputFileName(filename);
        // The existence check uses the cleaned name as given, so both "site.ovpn" and, while it is
        // active, "active_site.ovpn" are accepted.
        var file = new FileInfo(Path.Combine(_ModelConfiguration.VpnConfigDirPath, filename));
        if (!file.Exists)
        {
            throw new BusinessLayerException(
                String.Format(ModelTextBaseService.VPNService_Error_FileNotFound, file.Name));
        }

        // DisableAll must succeed first because it strips the prefix from the currently active
        // file. That is why the chosen file is then opened by its unprefixed name:
        // "active_site.ovpn" becomes "site.ovpn" before Enable runs.
        if (!DisableAll())
        {
            throw new BusinessLayerException(ModelTextBaseService.VPNService_DeactivateAll_Error);
        }
        try
        {
            var filenameDisable = GetDisableFilename(filename);
            Enable(new FileInfo(Path.Combine(file.DirectoryName, filenameDisable)));
        }
        catch (Exception ex)
        {
            // Any failure in Enable, including the .ovpn count check, is logged and replaced by a
            // generic activation error. The prefix is set only at the end of Enable, so after a
            // failure no file carries it, though the system directory may keep what was already
            // copied.
            _logger.LORVENIAFatal("VPNService.Activate File '{0}'", ex, file.Name);
            throw new BusinessLayerException(String.Format(ModelTextBaseService.VPNService_ActivateFile_Error_Activate, file.Name));
        }
    }

    public void DeactivateFile(String filename)
    {
        if (String.IsNullOrWhiteSpace(filename))
        {
            throw new ArgumentNullException(nameof(filename));
        }

        if (!_SystemInfoService.CheckSystemImageVersion(_RequiredSystemImageVersion))
        {
            return;
        }

        // Apart from the empty check, the given name is not used: whatever is active gets
        // deactivated. DisableAll also returns false when the configuration directory does not
        // exist, which ends in the deactivate error.
        if (!DisableAll())
        {
            throw new BusinessLayerException(ModelTextBaseService.VPNService_DeactivateAll_Error);
        }
    }

    public VpnFileDownloadModel DownloadFile(String filename)
    {
        if (String.IsNullOrWhiteSpace(filename))
        {
            throw new ArgumentNullException(nameof(filename));
        }

        if (!_SystemInfoService.CheckSystemImageVersion(_RequiredSystemImageVersion))
        {
            return null;
        }

        filename = CleanInputFileName(filename);
        // The active variant is tried first, then the plain name. The returned FileName is always
        // the cleaned name as passed in, without the prefix added.
        var vpnConfigFilePath = Path.Combine(_ModelConfiguration.VpnConfigDirPath, GetEnableFilename(filename));
        if (!System.IO.File.Exists(vpnConfigFilePath))
        {
            vpnConfigFilePath = Path.Combine(_ModelConfiguration.VpnConfigDirPath, filename);
            if (!System.IO.File.Exists(vpnConfigFilePath))
            {
                _logger.LORVENIAError("VPNService.DownloadFile File not found '{0}'", null, filename);
                throw new BusinessLayerException(String.Format(ModelTextBaseService.VPNService_Error_FileNotFound, filename));
            }
        }

        try
        {
            var download = new VpnFileDownloadModel
            {
                FileContent = System.IO.File.ReadAllBytes(vpnConfigFilePath),
                FileName = filename
            };
            _logger.LORVENIAInfo("VPN-Configuration-File '{0}' downloaded.", filename);
            return download;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VPNService.DownloadFile File.Read '{0}'", ex, vpnConfigFilePath);
            throw new BusinessLayerException(String.Format(ModelTextBaseService.VPNService_DownloadFile_Error_ReadFile, filename));
        }
    }

    public void UploadFile(String uploadFilename, Byte[] fileContent)
    {
        if (fileContent == null)
        {
            throw new ArgumentNullException(nameof(fileContent));
        }

        if (String.IsNullOrWhiteSpace(uploadFilename))
        {
            throw new ArgumentNullException(nameof(uploadFilename));
        }

        // The size limit is checked before the version gate and before any directory is created.
        if (fileContent.Length > _MaxBytesVpnFileSize)
        {
            throw new BusinessLayerException(ModelTextBaseService.VPNService_UploadFile_Error_MaxFileSize);
        }

        if (!_SystemInfoService.CheckSystemImageVersion(_RequiredSystemImageVersion))
        {
            return;
        }

        var vpnConfigDirectoryInfo = new DirectoryInfo(_ModelConfiguration.VpnConfigDirPath);
        try
        {
            CreateDirectoryIfNotExists(vpnConfigDirectoryInfo);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VPNService.UploadFile CreateDirectory '{0}'", ex, vpnConfigDirectoryInfo.FullName);
            throw new BusinessLayerException(String.Format(ModelTextBaseService.VPNService_CreateDirectory_Error_Create, vpnConfigDirectoryInfo.Name));
        }

        uploadFilename = CleanInputFileName(uploadFilename);

        // check file content
        var fileExtension = Path.GetExtension(uploadFilename).ToLowerInvariant();
        // Lower-casing first makes "VPN.OVPN" pass as ".ovpn", while a name without an extension
        // fails here.
        if (String.IsNullOrWhiteSpace(fileExtension) || !AllowedUploadFileExtensions.Contains(fileExtension))
        {
            _logger.LORVENIAError("VPNService.UploadFile FileExtension '{0}' empty or not allowed.", null, fileExtension ?? String.Empty);
            throw new BusinessLayerException(String.Format(ModelTextBaseService.VPNService_UploadFile_Error_InvalidFileExtension, fileExtension ?? String.Empty));
        }
        if (fileExtension.EndsWith(ArchivFileExtension, StringComparison.OrdinalIgnoreCase))
        {
            if (!CheckZipContentForVpnFileExtension(fileContent))
            {
                throw new BusinessLayerException(
                   String.Format(ModelTextBaseService.VPNService_UploadFile_Error_ValidateArchive_NoOVpn, VpnFileExtension, _CountExpectedConfigFiles));
            }
        }

        var destinationFilePath = Path.Combine(vpnConfigDirectoryInfo.FullName, uploadFilename);
        // Only an active file with the same name blocks the upload; an inactive file with that
        // name is overwritten by WriteAllBytes below.
        if (System.IO.File.Exists(Path.Combine(vpnConfigDirectoryInfo.FullName, GetEnableFilename(uploadFilename))))
        {
            throw new BusinessLayerException(String.Format(ModelTextBaseService.VPNService_UploadFile_Error_FileAlreadyExists, uploadFilename));
        }

        try
        {
            System.IO.File.WriteAllBytes(destinationFilePath, fileContent);
            _logger.LORVENIAInfo("VPN-Configuration-File '{0}' uploaded.", uploadFilename);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VPNService.UploadFile File.Write '{0}'", ex, destinationFilePath);
            throw new BusinessLayerException(String.Format(ModelTextBaseService.VPNService_UploadFile_Error_WriteFile, uploadFilename));
        }
    }

    public void DeleteFile(String filename)
    {
        if (String.IsNullOrWhiteSpace(filename))
        {
            throw new ArgumentNullException(nameof(filename));
        }

        if (!_SystemInfoService.CheckSystemImageVersion(_RequiredSystemImageVersion))
        {
            return;
        }

        filename = CleanInputFileName(filename);
        var activeFilePath = Path.Combine(_ModelConfiguration.VpnConfigDirPath, GetEnableFilename(filename));
        // The active variant of a name cannot be deleted and has to be deactivated first. A
        // missing plain file is not treated as an error.
        if (System.IO.File.Exists(activeFilePath))
        {
            _logger.LORVENIAError("VPNService.DeleteFile can't delete active file '{0}'.", null, filename);
            throw new BusinessLayerException(ModelTextBaseService.VPNService_Error_CannotDeleteActiveFile);
        }

        var file = Path.Combine(_ModelConfiguration.VpnConfigDirPath, filename);
        try
        {
            if (!System.IO.File.Exists(file))
            {
                // file with filename don't exists.
                return;
            }

            System.IO.File.Delete(file);
            _logger.LORVENIAInfo("VPN-Configuration-File '{0}' deleted.", filename);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VPNService.DeleteFile File.Write '{0}'", ex, file);
            throw new BusinessLayerException(String.Format(ModelTextBaseService.VPNService_DeleteFile_Error_DeleteFile, filename));
        }
    }

    public Boolean FactoryReset()
    {
        try
        {
            // The result of clearing the system directory is ignored, so the configuration
            // directory is removed even when that step fails. Only an exception while deleting the
            // configuration directory returns false.
            DeleteVpnSystemConfigDirectory();

            var vpnConfigDirectoryInfo = new DirectoryInfo(_ModelConfiguration.VpnConfigDirPath);
            if (!vpnConfigDirectoryInfo.Exists)
            {
                return true;
            }
            vpnConfigDirectoryInfo.Delete(recursive: true);
            return true;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"VPNService.FactoryReset", ex);
        }
        return false;
    }

    public Boolean IsConnectionEnabled()
    {
        try
        {
            var destinationDirectory = new DirectoryInfo(_ModelConfiguration.VpnConfigDirPath);
            if (!destinationDirectory.Exists)
            {
                return false;
            }

            // Any top-level file whose name starts with the prefix counts, whatever its extension;
            // the system directory and ctivpn.conf are not looked at.
            var activeFile = destinationDirectory.GetFiles($"{VpnFileActivePrefix}*.*", SearchOption.TopDirectoryOnly)
                .FirstOrDefault();

            return activeFile != null;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VPNService.IsConnectionEnabled", ex);
        }
        return false;
    }

    /// <summary>
    /// Expects the unprefixed configuration file and rebuilds the system directory from it. It
    /// wipes and recreates the directory, extracts a .zip with overwrite or copies an .ovpn,
    /// requires exactly one .ovpn at the top level and renames it to ctivpn.conf, and finally gives
    /// the source file the prefix. Because the directory was just recreated, only files from this
    /// one source are counted.
    /// </summary>
    private void Enable(FileInfo filePath)
    {
        if (String.IsNullOrWhiteSpace(filePath?.FullName))
        {
            throw new ArgumentNullException(nameof(filePath));
        }

        if (!System.IO.File.Exists(filePath.FullName))
        {
            throw new FileNotFoundException(filePath.FullName);
        }

        DeleteVpnSystemConfigDirectory();
        CreateVpnSystemConfigDirectory();

        if (Path.GetExtension(filePath.Name).EndsWith(ArchivFileExtension, StringComparison.OrdinalIgnoreCase))
        {
            RENBETIX.Core.BusinessLayer.ZipHelper.ExtractZipFileToDirectory(filePath.FullName, _ModelConfiguration.VpnSystemConfigDirPath, true);
            _logger.LORVENIADebug("VPNService.Enable zip '{0}' extracted", filePath.FullName);
        }
        else
        {
            System.IO.File.Copy(filePath.FullName, Path.Combine(_ModelConfiguration.VpnSystemConfigDirPath, filePath.Name), true);
            _logger.LORVENIADebug("VPNService.Enable ovpn-File '{0}' copied", filePath.FullName);
        }

        // A zip with "a.ovpn" and "b.ovpn" at its top level yields two files here and activation
        // fails; .ovpn files in subfolders are not searched.
        var files = Directory.GetFiles(_ModelConfiguration.VpnSystemConfigDirPath, $"*.{VpnFileExtension}");
        if (files?.Length < _CountExpectedConfigFiles)
        {
            throw new BusinessLayerException($"VPNService.Enable no file found with extension '{VpnFileExtension}'");
        }
        if (files.Length > _CountExpectedConfigFiles)
        {
            throw new BusinessLayerException($"VPNService.Enable found {files.Length} files with extension '{VpnFileExtension}'. Expected 1");
        }
        var ovpnFilePath = files.FirstOrDefault();
        if (String.IsNullOrWhiteSpace(ovpnFilePath))
        {
            throw new ArgumentNullException(nameof(ovpnFilePath));
        }
        // RenameFile takes only a new name, so the file stays in the system directory, now called
        // ctivpn.conf.
        Microsoft.VisualBasic.FileIO.FileSystem.RenameFile(ovpnFilePath, _VpnSystemConfFileName);
        _logger.LORVENIADebug("VPNService.Enable File copied to '{0}'", ovpnFilePath);

        var enableFileName = GetEnableFilename(filePath.Name);
        // If a prefixed file with that name already exists, the source keeps its plain name.
        if (!System.IO.File.Exists(Path.Combine(_ModelConfiguration.VpnConfigDirPath, enableFileName)))
        {
            Microsoft.VisualBasic.FileIO.FileSystem.RenameFile(filePath.FullName, enableFileName);
        }
        _logger.LORVENIAInfo("VPN-Configuration-File '{0}' activated.", filePath.Name);
    }

    /// <summary>
    /// Returns false when the system directory cannot be deleted, when the configuration directory
    /// is missing (the negated success, which is still true there), or when any rename failed. A
    /// failing file does not stop the others.
    /// </summary>
    private Boolean DisableAll()
    {
        var success = true;
        if (!DeleteVpnSystemConfigDirectory())
        {
            return false;
        }

        var vpnConfigDirInfo = new DirectoryInfo(_ModelConfiguration.VpnConfigDirPath);
        if (!vpnConfigDirInfo.Exists)
        {
            return !success;
        }

        var activeFiles = GetAllVpnConfigFiles(vpnConfigDirInfo).Where(v => v.Name.StartsWith(VpnFileActivePrefix))
            .ToArray();

        foreach (var activeFile in activeFiles)
        {
            try
            {
                // Removing the prefix length gives the plain name, e.g. "active_site.zip" becomes
                // "site.zip". A plain file already there is deleted first so the rename does not
                // collide with it.
                var disableFile = activeFile.Name.Remove(0, VpnFileActivePrefix.Length);
                var disableFilePath = Path.Combine(_ModelConfiguration.VpnConfigDirPath, disableFile);
                if (!System.IO.File.Exists(activeFile.FullName))
                {
                    _logger.LORVENIAError("VPNService.DeactivateAll File not found '{0}'", null, activeFile.FullName);
                    continue;
                }

                if (System.IO.File.Exists(disableFilePath))
                {
                    System.IO.File.Delete(disableFilePath);
                }

                Microsoft.VisualBasic.FileIO.FileSystem.RenameFile(activeFile.FullName, disableFile);
                _logger.LORVENIAInfo("VPN-Configuration deactivated. File '{0}'", disableFile);
            }
            catch (Exception ex)
            {
                success = false;
                _logger.LORVENIAFatal("VPNService.DeactivateAll Filename '{0}'", ex, activeFile.FullName);
            }
        }

        if (success)
        {
            _logger.LORVENIAInfo("VPN-Configuration deactivated.");
        }
        else
        {
            _logger.LORVENIAError("VPN-Configuration deactivated with Errors", null);
        }
        return success;
    }

    private void CreateDirectoryIfNotExists(DirectoryInfo directoryInfo)
    {
        if (directoryInfo == null)
        {
            throw new ArgumentNullException(nameof(directoryInfo));
        }
        if (!directoryInfo.Exists)
        {
            directoryInfo.Create();
            _logger.LORVENIADebug("VPNService.CreateDirectoryIfNotExists '{0}' created", directoryInfo.FullName);
        }
    }

    /// <summary>
    /// Applying this twice changes nothing: "site.ovpn" becomes "active_site.ovpn", and
    /// "active_site.ovpn" stays unchanged.
    /// </summary>
    private String GetEnableFilename(String filename)
    {
        if (String.IsNullOrWhiteSpace(filename))
        {
            throw new ArgumentNullException(nameof(filename));
        }

        if (filename.StartsWith(VpnFileActivePrefix))
        {
            return filename;
        }

        return VpnFileActivePrefix + filename;
    }

    /// <summary>
    /// This is the inverse: "active_site.ovpn" becomes "site.ovpn", and names without the prefix
    /// are returned as they are.
    /// </summary>
    private String GetDisableFilename(String filename)
    {
        if (String.IsNullOrWhiteSpace(filename))
        {
            throw new ArgumentNullException(nameof(filename));
        }

        if (filename.StartsWith(VpnFileActivePrefix))
        {
            return filename.Remove(0, VpnFileActivePrefix.Length);
        }

        return filename;
    }

    /// <summary>
    /// Every public method that builds a path from a caller-supplied name passes it through here
    /// first, with String.Empty as the second argument.
    /// </summary>
    private String CleanInputFileName(String filename)
    {
        return RENBETIX.Core.BusinessLayer.FileHelper.SanitizeFilename(filename, String.Empty);
    }

    private VpnFileModel[] CreateVpnFileModels(FileInfo[] fileInfos)
    {
        if (fileInfos == null)
        {
            return null;
        }

        var retval = new List<VpnFileModel>();
        foreach (var fileInfo in fileInfos)
        {
            // IsActive looks only at the leading prefix, while Replace removes the prefix text
            // wherever it occurs, so "active_site.ovpn" is listed as "site.ovpn".
            var isActive = fileInfo.Name.StartsWith(VpnFileActivePrefix);
            retval.Add(new VpnFileModel
            {
                IsActive = isActive,
                FileName = fileInfo.Name.Replace(VpnFileActivePrefix, String.Empty),
                LastChange = fileInfo.LastWriteTime
            });
        }

        return retval.ToArray();
    }

    private Boolean CheckZipContentForVpnFileExtension(Byte[] fileContent)
    {
        if (fileContent == null)
        {
            throw new ArgumentNullException(nameof(fileContent));
        }
        var foundFilesWithOVpnExtension = 0;
        try
        {
            // A corrupt or non-zip upload makes ZipArchive throw, which is logged and reported as
            // an archive validation error rather than as a count mismatch.
            using var ms = new MemoryStream(fileContent);
            using var archive = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Read, false);
            // Only top-level entries count, because activation searches the top level of the
            // extracted archive.
            foundFilesWithOVpnExtension = archive.Entries.Count(e => e.FullName == e.Name && Path.GetExtension(e.Name).EndsWith(VpnFileExtension, StringComparison.OrdinalIgnoreCase));
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VPNService.UploadFile ZIP filename", ex);
            throw new BusinessLayerException(ModelTextBaseService.VPNService_UploadFile_Error_ValidateArchive);
        }

        // Exactly one matching top-level entry is accepted. "a.ovpn" plus "certs/b.ovpn" counts as
        // one, while zero or two at the top level are rejected.
        return foundFilesWithOVpnExtension == _CountExpectedConfigFiles;
    }

    private void CreateVpnSystemConfigDirectory()
    {
        var dir = new DirectoryInfo(_ModelConfiguration.VpnSystemConfigDirPath);
        CreateDirectoryIfNotExists(dir);
    }

    /// <summary>
    /// A missing directory counts as success. Only an exception returns false, which DisableAll
    /// treats as failure.
    /// </summary>
    private Boolean DeleteVpnSystemConfigDirectory()
    {
        try
        {
            var directoryInfo = new DirectoryInfo(_ModelConfiguration.VpnSystemConfigDirPath);
            if (directoryInfo.Exists)
            {
                directoryInfo.Delete(recursive: true);
                _logger.LORVENIADebug("VPNService.DeleteSystemVpnDirectory files deleted from '{0}'", directoryInfo.FullName);
            }
            return true;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"VPNService.DeleteVpnSystemConfigDirectory", ex);
        }

        return false;
    }

    private FileInfo[] GetAllVpnConfigFiles(DirectoryInfo directoryInfo)
    {
        if (directoryInfo == null)
        {
            throw new ArgumentNullException(nameof(directoryInfo));
        }

        var fileInfos = new List<FileInfo>();
        if (!directoryInfo.Exists)
        {
            return fileInfos.ToArray();
        }

        // Zip files are listed before .ovpn files, both from the top level only, and a missing
        // directory yields an empty array rather than null.
        var files = directoryInfo.GetFiles($"*.{ArchivFileExtension}", SearchOption.TopDirectoryOnly);
        fileInfos.AddRange(files);
        var vpnFiles = directoryInfo.GetFiles($"*.{VpnFileExtension}", SearchOption.TopDirectoryOnly);
        fileInfos.AddRange(vpnFiles);
        return fileInfos.ToArray();
    }

    /// <summary>
    /// Makes sure the system VPN directory exists and moves an existing ctivpn.conf from the
    /// general system configuration path into it. Each step logs its own error without stopping the
    /// other.
    /// </summary>
    public void MigrationStep_20220816_MoveVpnConfDirectory()
    {
        try
        {
            CreateVpnSystemConfigDirectory();
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VPNService.MigrationStep_20220816_MoveVpnConfDirectory create directory", ex);
        }
        try
        {
            var sourceFile = Path.Combine(_ModelConfiguration.SystemConfigFilesPath, _VpnSystemConfFileName);
            if (System.IO.File.Exists(sourceFile))
            {
                var destinationFile = Path.Combine(_ModelConfiguration.VpnSystemConfigDirPath, _VpnSystemConfFileName);
                // File.Move throws when the destination already exists, so with an earlier
                // ctivpn.conf in the system VPN directory the source stays in place and only the
                // error is logged.
                System.IO.File.Move(sourceFile, destinationFile);
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VPNService.MigrationStep_20220816_MoveVpnConfDirectory copy conf file", ex);
        }
    }
}
