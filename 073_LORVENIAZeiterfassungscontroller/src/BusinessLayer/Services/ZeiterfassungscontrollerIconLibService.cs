/*
 * Manages the custom icon library archive and rebuilds the image working directory from the
 * bundled and custom archives. WriteFile stores an uploaded zip under the fixed archive name,
 * switches the UI style to the Custom collection and flags a device restart. DeleteFile clears
 * that folder, restores the default collection and flags a restart. CopyImagesToWorkingDirectory
 * extracts the bundled archive and then the custom one into a single folder, empties the working
 * directory and refills it in three stages: standard fallback images, the images of the chosen
 * icon collection, then the custom images directory. Most file errors are logged instead of
 * thrown.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.Helpers;
using log4net;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
    public class ZeiterfassungscontrollerIconLibService : IZeiterfassungscontrollerIconLibService
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), Base.Service.Globals.GlobalConst.LoggerNameService);
        private readonly IModelConfiguration _ModelConfiguration;
        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly IUserInterfaceStyleParameterService _UIStyleParameterService;
        /// <summary>
        /// Path.Combine with one argument returns it unchanged, so this is exactly
        /// CustomIconLibDirPath, the folder ExtractIconLibZip searches for the custom archive.
        /// </summary>
        private string IconLibUpdateDirPath => Path.Combine(_ModelConfiguration.ZT.CustomIconLibDirPath);
        /// <summary>
        /// These folder names make up the extracted archive layout: standard or custom, then common
        /// or platform/&lt;platform name&gt;, then an icon subfolder or logo.
        /// </summary>
        private readonly string _DirNameStandard = "standard";
        private readonly string _DirNamePlatform = "platform";
        private readonly string _DirNameCommon = "common";
        private readonly string _DirNameCustom = "custom";
        private readonly string _DirNameLogo = "logo";
        /// <summary>
        /// Each copy stage walks these subfolders in this order and copies the logo folder
        /// separately afterwards.
        /// </summary>
        private readonly string[] _IconSubDirectoryNames = new string[]{ "icons_48", "icons_24", "icons_keyboard" };
        /// <summary>
        /// The extension is lower-cased before this comparison, so "lib.ZIP" is accepted, while
        /// "lib.tar" or a name without an extension is rejected.
        /// </summary>
        private readonly string[] _PermittedExtensions = new string[] { ".zip" };

        public ZeiterfassungscontrollerIconLibService(IRestartRequiredService restartRequiredService,
            IModelConfiguration modelConfiguration, IUserInterfaceStyleParameterService userInterfaceStyleParameterService)
        {
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
            _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
            _UIStyleParameterService = userInterfaceStyleParameterService ?? throw new ArgumentNullException(nameof(userInterfaceStyleParameterService));
        }

        /// <summary>
        /// Returns null when the folder does not exist, holds no file with the configured archive
        /// name, or the lookup throws; the exception is logged as fatal.
        /// </summary>
        public FileInfo GetFile()
        {
            try
            {
                if (!Directory.Exists(IconLibUpdateDirPath))
                {
                    return null;
                }

                DirectoryInfo updateDirectory = new DirectoryInfo(IconLibUpdateDirPath);
                return updateDirectory.GetFiles(_ModelConfiguration.ZT.IconLibArchiveFileName, SearchOption.TopDirectoryOnly).FirstOrDefault();
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("ZeiterfassungscontrollerIconLib.GetFile", e);
            }

            return null;
        }

        public async Task<string> WriteFile(Stream uploadStream, string uploadFilename)
        {
            if (uploadStream == null)
            {
                throw new ArgumentNullException(nameof(uploadStream));
            }

            if (string.IsNullOrWhiteSpace(uploadFilename))
            {
                throw new ArgumentNullException(nameof(uploadFilename));
            }

            var fileExtension = Path.GetExtension(uploadFilename).ToLowerInvariant();

            if (string.IsNullOrWhiteSpace(fileExtension) || !_PermittedExtensions.Contains(fileExtension))
            {
                throw new NotSupportedException($"UploadFile. IconLib Fileextension '{fileExtension}' not allowed.");
            }

            // The upload is saved under the configured archive name, not uploadFilename, which is
            // exactly the path ExtractIconLibZip checks for a custom archive. File.Create
            // overwrites any earlier upload.
            var targetFilePath = Path.Combine(IconLibUpdateDirPath, _ModelConfiguration.ZT.IconLibArchiveFileName);

            Directory.CreateDirectory(IconLibUpdateDirPath);
            using (var targetStream = File.Create(targetFilePath))
            {
                // The caller keeps ownership of uploadStream, which is read from its current
                // position and not disposed here. If the copy fails, the exception propagates and
                // the style switch and restart flag below are skipped.
                await uploadStream.CopyToAsync(targetStream).ConfigureAwait(false);
            }

            _logger.LORVENIAInfo("UploadFile IconLib successfully '{0}'.", targetFilePath);

            // Switching to Custom makes the next rebuild take its icons from the custom/ folders
            // of the extracted archives.
            SetUIStyleParameterIconCollectionCustom();
            _RestartRequiredService.SetRestartDeviceIsRequired();

            return uploadFilename;
        }

        /// <summary>
        /// Removes every top-level file in the custom icon library folder, not only the archive;
        /// subfolders stay. A file that fails is logged and the loop moves on, and the outer
        /// handler logs any other error.
        /// </summary>
        public void DeleteFile()
        {
            try
            {
                var directoryInfo = new System.IO.DirectoryInfo(IconLibUpdateDirPath);

                if (!directoryInfo.Exists)
                {
                    // With no folder there is nothing to delete, so the icon collection and the
                    // restart flag are left unchanged.
                    return;
                }

                foreach (var fileInfo in directoryInfo.GetFiles())
                {
                    try
                    {
                        if (fileInfo.Exists)
                        {
                            fileInfo.Delete();
                            _logger.LORVENIAInfo("ZeiterfassungscontrollerIconLib.DeleteFile File '{0}' deleted.", fileInfo.Name);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.LORVENIAFatal("ZeiterfassungscontrollerIconLib.DeleteFile File.Delete", e);
                    }
                }

                // This runs even if some files could not be deleted, so the default collection can
                // be active while a custom archive is still on disk.
                SetUIStyleParameterIconCollectionDefault();    
                _RestartRequiredService.SetRestartDeviceIsRequired();
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("ZeiterfassungscontrollerIconLib.DeleteFile", e);
            }
        }

        /// <summary>
        /// Order matters. The archives are extracted into AppDirPath/Resources/images, which is
        /// wiped on every call. Then the working directory is cleared and refilled from generic to
        /// specific sources, ending with the custom images directory.
        /// </summary>
        public void CopyImagesToWorkingDirectory()
        {
            var unzippedImagesPath = Path.Combine(_ModelConfiguration.AppDirPath, "Resources", "images");
            ExtractIconLibZip(unzippedImagesPath);

            var imagesWorkingDir = new DirectoryInfo(_ModelConfiguration.ZT.ImageDirPath);
            DeleteImagesWorkingDir(imagesWorkingDir);

            CopyFallbackImagesToWorkingDirectory(unzippedImagesPath, imagesWorkingDir.FullName);
            CopyUIStyleImagesToWorkingDirectory(unzippedImagesPath, imagesWorkingDir.FullName);
            CopySpecialCustomImagesToWorkingDirectory(imagesWorkingDir.FullName);
        }

        /// <summary>
        /// A stale extraction is removed first, so files from an earlier custom archive do not
        /// survive once that archive is gone. The bundled archive comes from
        /// AppDirPath/Resources/&lt;IconLibDirName&gt;/&lt;IconLibArchiveFileName&gt;; the custom
        /// archive, if present, is then extracted into the same folder on top of it.
        /// </summary>
        private void ExtractIconLibZip(string destinationPath)
        {
            if (string.IsNullOrWhiteSpace(destinationPath))
            {
                throw new ArgumentNullException(nameof(destinationPath));
            }

            try
            {                
                if (Directory.Exists(destinationPath))
                {
                    _logger.LORVENIATraceFormat("ExctractZipIconLibZE Lösche '{0}' ...", destinationPath);
                    Directory.Delete(destinationPath, true);
                }
            }
            catch (Exception ex)
            {
                // A failed delete is only logged, and extraction then goes into the existing
                // folder.
                _logger.LORVENIAFatal("ExctractZipIconLibZE Delete '{0}'", ex, destinationPath);
            }

            var iclZipArchive = Path.Combine(_ModelConfiguration.AppDirPath, "Resources", _ModelConfiguration.ZT.IconLibDirName, _ModelConfiguration.ZT.IconLibArchiveFileName);
            try
            {
                RENBETIX.Core.BusinessLayer.ZipHelper.ExtractZipFileToDirectory(iclZipArchive, destinationPath, true);
                _logger.LORVENIADebug("ExtractZipFile '{0}' extracted to '{1}'", iclZipArchive, destinationPath);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("ExctractZipIconLibZE", e);
            }

            // WriteFile writes to this same path, so the latest upload is picked up here.
            var iclZipArchiveCustom = Path.Combine(_ModelConfiguration.ZT.CustomIconLibDirPath, _ModelConfiguration.ZT.IconLibArchiveFileName);
            if (!File.Exists(iclZipArchiveCustom))
            {
                _logger.LORVENIATraceFormat("ExctractZipIconLibZE keine Custom-IconLib vorhanden.");
                return;
            }

            try
            {
                RENBETIX.Core.BusinessLayer.ZipHelper.ExtractZipFileToDirectory(iclZipArchiveCustom, destinationPath, true);
                _logger.LORVENIADebug("ExtractZipFile '{0}' extracted to '{1}'", iclZipArchiveCustom, destinationPath);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("ExctractZipIconLibZE Custom", e);
            }
        }

        /// <summary>
        /// Both style wrappers log and swallow errors, so a failing style service does not undo a
        /// completed upload or deletion.
        /// </summary>
        private void SetUIStyleParameterIconCollectionCustom()
        {
            try
            {
                _UIStyleParameterService.EditIconCollection(EnumIconCollectionTypes.Custom);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(ZeiterfassungscontrollerIconLibService)} {nameof(SetUIStyleParameterIconCollectionCustom)}", ex);
            }
        }

        private void SetUIStyleParameterIconCollectionDefault()
        {
            try
            {
                _UIStyleParameterService.ResetIconCollection();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"{nameof(ZeiterfassungscontrollerIconLibService)} {nameof(SetUIStyleParameterIconCollectionDefault)}", ex);
            }
        }

        /// <summary>
        /// Deletes recursively; on failure the error is logged and the copies go into whatever
        /// remains.
        /// </summary>
        private void DeleteImagesWorkingDir(DirectoryInfo directory)
        {
            if (directory == null)
            {
                throw new ArgumentNullException(nameof(directory));
            }

            try
            {
                if (directory.Exists)
                {
                    _logger.LORVENIATraceFormat("CopyImagesToWorkingDirectory Lösche '{0}' ...", directory.FullName);
                    directory.Delete(true);
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("CopyImagesToWorkingDirectory Delete '{0}'", ex, directory.FullName);
            }
        }

        /// <summary>
        /// Lays down the standard base layer. Example for icons_24 on platform P:
        /// images/standard/common/icons_24 is copied, then images/standard/platform/P/icons_24, and
        /// after the three subfolders comes standard/platform/P/logo. The working directory root is
        /// the target for every copy.
        /// </summary>
        private void CopyFallbackImagesToWorkingDirectory(string unzippedImagesPath, string imagesWorkingDirPath)
        {
            if (string.IsNullOrWhiteSpace(unzippedImagesPath))
            {
                throw new ArgumentNullException(nameof(unzippedImagesPath));
            }
            if (string.IsNullOrWhiteSpace(imagesWorkingDirPath))
            {
                throw new ArgumentNullException(nameof(imagesWorkingDirPath));
            }

            foreach (string iconSubDir in _IconSubDirectoryNames)
            {
                CopyDirectoryZTHelper.CopyDirectory(Path.Combine(unzippedImagesPath, _DirNameStandard, _DirNameCommon, iconSubDir), imagesWorkingDirPath);
                CopyDirectoryZTHelper.CopyDirectory(Path.Combine(unzippedImagesPath, _DirNameStandard, _DirNamePlatform, _ModelConfiguration.ZT.PlatformName, iconSubDir), imagesWorkingDirPath);
            }

            CopyDirectoryZTHelper.CopyDirectory(Path.Combine(unzippedImagesPath, _DirNameStandard, _DirNamePlatform, _ModelConfiguration.ZT.PlatformName, _DirNameLogo), imagesWorkingDirPath);
        }

        private void CopyUIStyleImagesToWorkingDirectory(string unzippedImagesPath, string imagesWorkingDirPath)
        {
            if (string.IsNullOrWhiteSpace(unzippedImagesPath))
            {
                throw new ArgumentNullException(nameof(unzippedImagesPath));
            }
            if (string.IsNullOrWhiteSpace(imagesWorkingDirPath))
            {
                throw new ArgumentNullException(nameof(imagesWorkingDirPath));
            }

            // The model cannot be null here, because GetUIStyleParameterModel substitutes a
            // KeypadIII model.
            var uiStyleParameterModel = GetUIStyleParameterModel();
            
            var sourceDirPath = string.Empty;
            // Set only in the Custom case; while it is null, the second copy in each step below is
            // skipped.
            string sourceDirPathCustomHardwarePlatform = null;
            
            // The four hardware platform collections choose a platform folder by device type,
            // regardless of this device's own PlatformName. Custom uses custom/common plus
            // custom/platform/<own PlatformName>, and any other value falls back to
            // standard/common.
            switch (uiStyleParameterModel.IconCollection)
            {
                case EnumIconCollectionTypes.HardwarePlatformKeypadIII:
                    sourceDirPath = Path.Combine(unzippedImagesPath, _DirNameStandard, _DirNamePlatform, ZTModelConfiguration.GetPlatformName(EnumDeviceIdentityDeviceTypes.KeypadIII.ToString()));
                    break;
                case EnumIconCollectionTypes.HardwarePlatformBicIII:
                    sourceDirPath = Path.Combine(unzippedImagesPath, _DirNameStandard, _DirNamePlatform, ZTModelConfiguration.GetPlatformName(EnumDeviceIdentityDeviceTypes.BicIII.ToString()));
                    break;
                case EnumIconCollectionTypes.HardwarePlatformKeypadII:
                    sourceDirPath = Path.Combine(unzippedImagesPath, _DirNameStandard, _DirNamePlatform, ZTModelConfiguration.GetPlatformName(EnumDeviceIdentityDeviceTypes.KeypadII.ToString()));
                    break;
                case EnumIconCollectionTypes.HardwarePlatformBicII:
                    sourceDirPath = Path.Combine(unzippedImagesPath, _DirNameStandard, _DirNamePlatform, ZTModelConfiguration.GetPlatformName(EnumDeviceIdentityDeviceTypes.BicII.ToString()));
                    break;
                case EnumIconCollectionTypes.Custom:
                    sourceDirPath = Path.Combine(unzippedImagesPath, _DirNameCustom, _DirNameCommon);
                    sourceDirPathCustomHardwarePlatform = Path.Combine(unzippedImagesPath, _DirNameCustom, _DirNamePlatform, _ModelConfiguration.ZT.PlatformName);
                    break;
                default:
                    sourceDirPath = Path.Combine(unzippedImagesPath, _DirNameStandard, _DirNameCommon);
                    break;
            }
            
            foreach (string iconSubDir in _IconSubDirectoryNames)
            {
                // Example for Custom on platform P and icons_48: images/custom/common/icons_48 is
                // copied, then images/custom/platform/P/icons_48.
                CopyDirectoryZTHelper.CopyDirectory(Path.Combine(sourceDirPath, iconSubDir), imagesWorkingDirPath);

                if (!string.IsNullOrWhiteSpace(sourceDirPathCustomHardwarePlatform))
                {
                    CopyDirectoryZTHelper.CopyDirectory(Path.Combine(sourceDirPathCustomHardwarePlatform, iconSubDir), imagesWorkingDirPath);
                }
            }

            CopyDirectoryZTHelper.CopyDirectory(Path.Combine(sourceDirPath, _DirNameLogo), imagesWorkingDirPath);
            if (!string.IsNullOrWhiteSpace(sourceDirPathCustomHardwarePlatform))
            {
                CopyDirectoryZTHelper.CopyDirectory(Path.Combine(sourceDirPathCustomHardwarePlatform, _DirNameLogo), imagesWorkingDirPath);
            }
        }

        /// <summary>
        /// This last stage copies the configured CustomImagesDirPath after all archive-based
        /// images.
        /// </summary>
        private void CopySpecialCustomImagesToWorkingDirectory(string imagesWorkingDirPath)
        {
            if (string.IsNullOrWhiteSpace(imagesWorkingDirPath))
            {
                throw new ArgumentNullException(nameof(imagesWorkingDirPath));
            }

            var sourceDirPath = _ModelConfiguration.ZT.CustomImagesDirPath;
            CopyDirectoryZTHelper.CopyDirectory(sourceDirPath, imagesWorkingDirPath);
        }

        /// <summary>
        /// Returns the stored style parameters. If the service returns null or throws, it logs the
        /// case and returns a KeypadIII default instead.
        /// </summary>
        private UserInterfaceStyleParameterModel GetUIStyleParameterModel()
        {
            try
            {
                var modle = _UIStyleParameterService.Get();
                if (modle != null)
                {
                    return modle;
                }

                _logger.LORVENIAError($"{nameof(GetUIStyleParameterModel)} IconCollection null or empty");

            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(GetUIStyleParameterModel), ex);
            }

            return new UserInterfaceStyleParameterModel { IconCollection = EnumIconCollectionTypes.HardwarePlatformKeypadIII };
        }
    }
}
