/*
 * Decides which logo file is shown and reports where it came from. The directory configured as
 * CustomCILogoDirPath is checked first, then the one configured as CustomDeviceUploadLogoDirPath,
 * and the first file found in either wins. When both are missing or empty, a FileInfo for the
 * configured company logo in the image directory is returned. Each result carries a display text
 * naming its source. This class reads the directories without taking any lock.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Handlers;

/// <summary>
/// The ZTCorporateIdentityLogoGetHandler class.
/// </summary>
/// <param name="modelConfiguration"></param>
/// <seealso cref="IZTCorporateIdentityLogoGetHandler" />
public class ZTCorporateIdentityLogoGetHandler(IModelConfiguration modelConfiguration)
    : IZTCorporateIdentityLogoGetHandler
{
    private readonly IModelConfiguration _ModelConfiguration =
        modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));

    #pragma warning restore IDE0052 // Ungelesene private Member entfernen
    private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(
        Assembly.GetEntryAssembly(),
        GlobalConst.LoggerNameService
    );

    /// <summary>
    /// Returns filepath to latest corporate identity logo.
    /// </summary>
    /// <returns>Filepath.</returns>
    /// <exception cref="BusinessLayerException">
    ///
    /// When the filepath can't be determined.
    ///
    /// </exception>
    public ZTCorporateIdentityLogoGetResponseModel GetFilePath()
    {
        _Logger.LORVENIATraceFormat(
            "Enter {0}.{1} ...",
            nameof(ZTCorporateIdentityLogoGetHandler),
            nameof(GetFilePath)
        );

        try
        {
            var filePathResponseModel = this.InternalGetFilePath();

            // The chosen path is traced before returning. Every branch of InternalGetFilePath sets
            // File, so FullName can be read here.
            _Logger.LORVENIATraceFormat(
                "{0}.{1} Logo-Filepath '{2}'",
                nameof(ZTCorporateIdentityLogoGetHandler),
                nameof(GetFilePath),
                filePathResponseModel.File.FullName
            );

            return filePathResponseModel;
        }
        catch (BusinessLayerException ex)
        {
            // A BusinessLayerException passes through unchanged. There is no throwException switch
            // in this handler, so every failure reaches the caller.
            _Logger.LORVENIAError($"{nameof(ZTCorporateIdentityLogoGetHandler)}.{nameof(GetFilePath)}", ex);
            throw;
        }
        catch (Exception ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoGetHandler)}.{nameof(GetFilePath)} failed.",
                ex
            );
            // Any other error, for example an invalid configured path or an IO error while listing
            // files, becomes a BusinessLayerException with the get-filepath-failed text.
            throw new BusinessLayerException(
                ZTResourceModelText.ZTCorporateIdentityLogopathGetHandler_GetFilePath_Failed
            );
        }
        finally
        {
            _Logger.LORVENIATraceFormat(
                "Leave {0}.{1}",
                nameof(ZTCorporateIdentityLogoGetHandler),
                nameof(GetFilePath)
            );
        }
    }

    private ZTCorporateIdentityLogoGetResponseModel InternalGetFilePath()
    {
        // The save handler deletes and recreates this directory for each upload and writes one
        // file into it, so it normally holds a single file. If more are present, GetFiles gives no
        // guaranteed order and FirstOrDefault takes whichever comes first.
        var zTLogoDirectoryPath = new DirectoryInfo(this._ModelConfiguration.ZT.CustomCILogoDirPath);
        if (zTLogoDirectoryPath.Exists)
        {
            var zTLogoFile = zTLogoDirectoryPath.GetFiles()?.FirstOrDefault();
            if (zTLogoFile != null)
                return new ZTCorporateIdentityLogoGetResponseModel()
                {
                    File = zTLogoFile,
                    FileSourceDescription =
                        ZTResourceModelText.ZTCorporateIdentityLogoGetHandler_Source_Cloudtime_DisplayText,
                };
        }

        // Reached only when the first directory is missing or empty, so a device-uploaded logo is
        // used only while no custom CI logo is stored.
        var deviceLogoDirectoryPath = new DirectoryInfo(
            this._ModelConfiguration.ZT.CustomDeviceUploadLogoDirPath
        );
        if (deviceLogoDirectoryPath.Exists)
        {
            var zTLogoFile = deviceLogoDirectoryPath.GetFiles()?.FirstOrDefault();
            if (zTLogoFile != null)
                return new ZTCorporateIdentityLogoGetResponseModel()
                {
                    File = zTLogoFile,
                    FileSourceDescription =
                        ZTResourceModelText.ZTCorporateIdentityLogoGetHandler_Source_Device_DisplayText,
                };
        }

        return this.InternalGetDefaultLogoFilePath();
    }

    private ZTCorporateIdentityLogoGetResponseModel InternalGetDefaultLogoFilePath()
    {
        var imgDirectoryPath = this._ModelConfiguration.ZT.ImageDirPath;

        // The default FileInfo is built without checking that the file exists. Path.Join only
        // inserts a separator: ImageDirPath "img" and CompanyLogoFilename "logo.png" give
        // img/logo.png on Linux or img\logo.png on Windows.
        return new ZTCorporateIdentityLogoGetResponseModel()
        {
            File = new FileInfo(
                Path.Join(imgDirectoryPath, this._ModelConfiguration.ZT.CompanyLogoFilename)
            ),
            FileSourceDescription =
                ZTResourceModelText.ZTCorporateIdentityLogoGetHandler_Source_Default_DisplayText,
        };
    }
}
