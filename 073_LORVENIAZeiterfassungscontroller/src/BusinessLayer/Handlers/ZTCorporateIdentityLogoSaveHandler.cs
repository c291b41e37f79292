/*
 * Validates uploaded logo images and stores them in one of two logo directories. Raw stream
 * uploads go to the directory configured as CustomDeviceUploadLogoDirPath. Base64 data-URL strings
 * are split into content type and payload, decoded into a MemoryStream and stored in the
 * CustomCILogoDirPath directory. Both paths meet in InternalSave, which accepts only image/png up
 * to 1024 KB and then, under the injected lock, wipes the target directory and writes the content
 * as a single timestamp-named file. Null arguments throw ArgumentNullException before any try
 * block. Later business errors keep their message, and other exceptions become a
 * BusinessLayerException with an upload-failed text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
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
/// The ZTCorporateIdentityLogoSaveHandler class.
/// </summary>
/// <seealso cref="IZTCorporateIdentityLogoSaveHandler" />
public class ZTCorporateIdentityLogoSaveHandler : IZTCorporateIdentityLogoSaveHandler
{
    /// <summary>
    /// Held while a directory is wiped and rewritten; a handler given the same
    /// CorportateIdentityLogoLockObject instance cannot interleave its changes with a save.
    /// </summary>
    private readonly object _Lock;

    private readonly IModelConfiguration _ModelConfiguration;

    /// <summary>
    /// Limit in kilobytes. InternalSave multiplies it by 1024, so content of 1048576 bytes is
    /// accepted and 1048577 bytes is rejected.
    /// </summary>
    private readonly int _MaxFileSizeKb = 1024;
    /// <summary>
    /// Together with _AcceptedImageContentType this forms "image/png", the only content type
    /// InternalSave accepts, compared without regard to case. The prefix alone is also the marker
    /// searched for in base64 input.
    /// </summary>
    private readonly string _ContentTypePrefix = "image/";
    private readonly string _AcceptedImageContentType = "png";

    /// <summary>
    /// Marker that ends the data-URL header; the payload to decode starts right after it.
    /// </summary>
    private readonly string _Base64ContentPrefix = "base64,";

    private static readonly log4net.ILog
        #pragma warning restore IDE0052 // Ungelesene private Member entfernen
        _Logger = log4net.LogManager.GetLogger(
            Assembly.GetEntryAssembly(),
            GlobalConst.LoggerNameService
        );

    /// <summary>
    /// Creates a new ZTCorporateIdentityLogoSaveHandler instance.
    /// </summary>
    /// <param name="logoLockObject"></param>
    /// <exception cref="ArgumentNullException">
    ///
    /// When logoLockObject is null.
    ///
    /// or
    ///
    /// When modelConfiguration is null.
    ///
    /// </exception>
    public ZTCorporateIdentityLogoSaveHandler(
        CorportateIdentityLogoLockObject logoLockObject,
        IModelConfiguration modelConfiguration
    )
    {
        this._Lock = logoLockObject ?? throw new ArgumentNullException(nameof(logoLockObject));
        this._ModelConfiguration =
            modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
    }

    /// <summary>
    /// Saves binary content as device upload logo.
    /// </summary>
    /// <param name="saveRequestModel">Model to save.</param>
    /// <exception cref="ArgumentNullException">
    ///
    /// When requestModel is null.
    ///
    /// </exception>
    /// <exception cref="BusinessLayerException">
    ///
    /// When it can't be uploaded.
    ///
    /// </exception>
    public void SaveCustomDeviceUploadLogo(
        ZTCorporateIdentityLogoSaveRequestModel saveRequestModel
    )
    {
        // The model is written into the trace through its string conversion, before the null
        // checks run.
        _Logger.LORVENIATraceFormat(
            "Enter {0}.{1} '{2}' ...",
            nameof(ZTCorporateIdentityLogoSaveHandler),
            nameof(SaveCustomDeviceUploadLogo),
            saveRequestModel
        );

        // These checks sit outside the try block, so ArgumentNullException reaches the caller as
        // is instead of being wrapped as an upload failure.
        if (saveRequestModel == null)
            throw new ArgumentNullException(nameof(saveRequestModel));

        if (saveRequestModel.FileContent == null)
            throw new ArgumentNullException(nameof(saveRequestModel.FileContent));

        try
        {
            this.InternalSaveCustomDeviceUploadLogo(saveRequestModel);
        }
        catch (BusinessLayerException ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoSaveHandler)}.{nameof(SaveCustomDeviceUploadLogo)}",
                ex
            );
            throw;
        }
        catch (Exception ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoSaveHandler)}.{nameof(SaveCustomDeviceUploadLogo)} failed.",
                ex
            );
            // Other failures, such as a stream that cannot report its Length or an IO error while
            // writing, become a BusinessLayerException with the generic upload-failed text.
            throw new BusinessLayerException(
                ZTResourceModelText.ZTCorporateIdentityLogoUploadHandler_Upload_Failed
            );
        }
        finally
        {
            _Logger.LORVENIATraceFormat(
                "Leave {0}.{1} '{2}'",
                nameof(ZTCorporateIdentityLogoSaveHandler),
                nameof(SaveCustomDeviceUploadLogo),
                saveRequestModel
            );
        }
    }

    private void InternalSaveCustomDeviceUploadLogo(
        ZTCorporateIdentityLogoSaveRequestModel saveRequestModel
    )
    {
        // Only the device-upload directory is replaced; InternalSave touches no directory other
        // than the one passed in.
        var zTLogoDirectoryPath = new DirectoryInfo(
            this._ModelConfiguration.ZT.CustomDeviceUploadLogoDirPath
        );
        this.InternalSave(saveRequestModel, zTLogoDirectoryPath);
    }

    [SuppressMessage(
        "Simplification",
        "SA1118:Der Parameter darf keine Zeilenumbrüche umfassen",
        Justification = "LORVENIA-GLocal"
    )]
    public void SaveBase64CustomCILogo(
        ZTCorporateIdentityLogoSaveBase64RequestModel saveRequestModel
    )
    {
        _Logger.LORVENIATraceFormat(
            "Enter {0}.{1} '{2}' ...",
            nameof(ZTCorporateIdentityLogoSaveHandler),
            nameof(SaveBase64CustomCILogo),
            saveRequestModel
        );

        if (saveRequestModel == null)
            throw new ArgumentNullException(nameof(saveRequestModel));

        // Only null is rejected here. An empty string passes this check and then fails in the
        // parser with the missing-content-type BusinessLayerException.
        if (saveRequestModel.FileContentBase64 == null)
            throw new ArgumentNullException(nameof(saveRequestModel.FileContentBase64));

        try
        {
            this.InternalSaveBase64CustomCILogo(saveRequestModel);
        }
        catch (BusinessLayerException ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoSaveHandler)}.{nameof(SaveBase64CustomCILogo)}",
                ex
            );
            throw;
        }
        catch (Exception ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoSaveHandler)}.{nameof(SaveBase64CustomCILogo)} failed.",
                ex
            );
            // Non-business failures in this path, including invalid base64 or a reversed header,
            // are reported with the base64-specific upload-failed text.
            throw new BusinessLayerException(
                ZTResourceModelText.ZTCorporateIdentityLogoUploadHandler_UploadBase64_Failed
            );
        }
        finally
        {
            _Logger.LORVENIATraceFormat(
                "Leave {0}.{1} '{2}'",
                nameof(ZTCorporateIdentityLogoSaveHandler),
                nameof(SaveBase64CustomCILogo),
                saveRequestModel
            );
        }
    }

    private void InternalSaveBase64CustomCILogo(
        ZTCorporateIdentityLogoSaveBase64RequestModel saveRequestModel
    )
    {
        string contentType;

        // For "data:image/png;base64,iVBOR..." the type marker sits at index 5 and "base64," at
        // index 15. The slice 5..15 is "image/png;", trimmed to "image/png", and the payload
        // starts at 15 + 7 = 22. If "base64," appears before "image/", the range is reversed and
        // slicing throws, which the public method wraps.
        var contentTypePrefixPos = saveRequestModel.FileContentBase64.IndexOf(
            this._ContentTypePrefix
        );

        // Both markers are required. A missing one yields a BusinessLayerException whose message
        // the public method passes on unchanged.
        if (contentTypePrefixPos < 0)
            throw new BusinessLayerException(
                ZTResourceModelText.ZTCorporateIdentityLogoUploadHandler_UploadBase64_Error_FileContentTypeMissing
            );

        var base64ContentPrefixPos = saveRequestModel.FileContentBase64.IndexOf(
            this._Base64ContentPrefix
        );

        if (base64ContentPrefixPos < 0)
            throw new BusinessLayerException(
                ZTResourceModelText.ZTCorporateIdentityLogoUploadHandler_UploadBase64_Error_FileEncodingMissing
            );

        // Get File ContentTypee
        contentType = saveRequestModel.FileContentBase64[
            contentTypePrefixPos..base64ContentPrefixPos
        ].TrimEnd(';');

        // Get Filecontent
        var base64Content = saveRequestModel.FileContentBase64[
            (base64ContentPrefixPos + this._Base64ContentPrefix.Length)..
        ];

        var zTLogoDirectoryPath = new DirectoryInfo(
            this._ModelConfiguration.ZT.CustomCILogoDirPath
        );

        // FromBase64String throws FormatException for invalid payload text. The stream is
        // read-only, starts at position 0 and is disposed when this method returns, after
        // InternalSave has copied it. Its Length is the decoded byte count, so the size limit
        // applies to decoded bytes rather than to the base64 text.
        using var memoryStream = new MemoryStream(Convert.FromBase64String(base64Content), false);

        var requestModel = new ZTCorporateIdentityLogoSaveRequestModel()
        {
            FileContentType = contentType,
            FileContent = memoryStream,
        };
        this.InternalSave(requestModel, zTLogoDirectoryPath);
    }

    private void InternalSave(
        ZTCorporateIdentityLogoSaveRequestModel saveRequestModel,
        DirectoryInfo logoDirectoryPath
    )
    {
        if (logoDirectoryPath == null)
            throw new ArgumentNullException(nameof(logoDirectoryPath));

        // Content type and size are both checked before the lock is taken, so a rejected upload
        // leaves the existing logo untouched.
        if (
            !string.Equals(
                saveRequestModel.FileContentType,
                _ContentTypePrefix + _AcceptedImageContentType,
                StringComparison.OrdinalIgnoreCase
            )
        )
            throw new BusinessLayerException(
                string.Format(
                    ZTResourceModelText.ZTCorporateIdentityLogoUploadHandler_Upload_Contentype_Exception,
                    this._AcceptedImageContentType
                )
            );

        // The stream must report its Length. A non-seekable stream throws here, and the public
        // method reports that as an upload failure.
        if (saveRequestModel.FileContent.Length > this._MaxFileSizeKb * 1024)
            throw new BusinessLayerException(
                string.Format(
                    ZTResourceModelText.ZTCorporateIdentityLogoUploadHandler_Upload_FileSize_Exception,
                    this._MaxFileSizeKb
                )
            );

        // Deleting, recreating and writing all happen under the lock, so a delete handler sharing
        // it cannot remove the directory between Create and the write.
        lock (this._Lock)
        {
            // IF DIRECTORY EXISTS DELETE IT. LETS START NEW FROM EVERY TIME A LOGO IS UPLOADED.
            if (logoDirectoryPath.Exists)
                logoDirectoryPath.Delete(true);

            logoDirectoryPath.Create();

            // The name uses local time with second resolution and no extension; a save at 14:05:09
            // gets a name ending in _140509. Two saves in the same second do not clash, because
            // the directory is emptied first.
            var fileNameVersion = DateTimeOffset.Now.ToString("yyyyMMdd_HHmmss");
            var filePath = Path.Combine(logoDirectoryPath.FullName, fileNameVersion);
            using (var file = new FileStream(filePath, FileMode.Create))
            {
                // CopyTo reads from the stream's current position, so bytes of a device-upload
                // stream that were already read are not stored. The decoded base64 stream always
                // starts at 0.
                saveRequestModel.FileContent.CopyTo(file);
            }

            _Logger.LORVENIATraceFormat(
                "{0}.{1} saved to '{2}'",
                nameof(ZTCorporateIdentityLogoSaveHandler),
                nameof(InternalSave),
                filePath
            );
        }
    }
}
