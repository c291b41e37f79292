/*
 * Removes the stored custom logo directories. One public method clears the directory configured as
 * CustomCILogoDirPath, and the other clears the one configured as CustomDeviceUploadLogoDirPath.
 * Both build a DirectoryInfo from the model configuration and hand it to a shared helper, which
 * deletes the directory recursively while holding the injected lock object. Errors are logged.
 * With throwException set, a BusinessLayerException is rethrown as is and any other exception is
 * replaced by one carrying the delete-failed resource text; otherwise the call returns quietly.
 * Entry and exit are traced on every path.
 */
using System;
using System.Diagnostics.CodeAnalysis;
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
/// The ZTCorporateIdentityLogoDeleteHandler class.
/// </summary>
/// <seealso cref="IZTCorporateIdentityLogoDeleteHandler" />
public class ZTCorporateIdentityLogoDeleteHandler : IZTCorporateIdentityLogoDeleteHandler
{
    /// <summary>
    /// Held around the exists-check and the delete; any other handler given the same
    /// CorportateIdentityLogoLockObject instance serializes its directory changes on it.
    /// </summary>
    private readonly object _Lock;

    private readonly IModelConfiguration _ModelConfiguration;

    [SuppressMessage(
        "CodeQuality",
        "IDE0052:Ungelesene private Member entfernen",
        Justification = "DCGlocal."
    )]
    #pragma warning restore IDE0052 // Ungelesene private Member entfernen
    private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(
        Assembly.GetEntryAssembly(),
        GlobalConst.LoggerNameService
    );

    /// <summary>
    /// Creates a new ZTCorporateIdentityLogoDeleteHandler instance.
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
    public ZTCorporateIdentityLogoDeleteHandler(
        CorportateIdentityLogoLockObject logoLockObject,
        IModelConfiguration modelConfiguration
    )
    {
        // Both dependencies are mandatory, so a null argument fails construction with
        // ArgumentNullException instead of surfacing later inside a delete.
        this._Lock = logoLockObject ?? throw new ArgumentNullException(nameof(logoLockObject));
        this._ModelConfiguration =
            modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
    }

    /// <inheritdoc />
    public void DeleteCustomCILogo(bool throwException = true)
    {
        _Logger.LORVENIATraceFormat(
            "Enter {0}.{1} ...",
            nameof(ZTCorporateIdentityLogoDeleteHandler),
            nameof(DeleteCustomCILogo)
        );

        try
        {
            InternalDeleteCustomCILogo();

            return;
        }
        catch (BusinessLayerException ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoDeleteHandler)}.{nameof(DeleteCustomCILogo)}",
                ex
            );

            // Business-layer errors keep their own message. With throwException false the failure
            // is only logged, and the caller cannot tell it from success.
            if (throwException)
                throw;

            return;
        }
        catch (Exception ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoDeleteHandler)}.{nameof(DeleteCustomCILogo)} failed.",
                ex
            );

            // Any other failure, such as an IO or permission error from the recursive delete,
            // becomes a BusinessLayerException with the generic delete-failed text. The original
            // exception appears only in the log, not in the thrown exception.
            if (throwException)
                throw new BusinessLayerException(
                    ZTResourceModelText.ZTCorporateIdentityLogoDeleteHandler_Delete_Failed
                );
            return;
        }
        finally
        {
            // The leave trace runs after the normal return and after both catch paths, including
            // when an exception is rethrown.
            _Logger.LORVENIATraceFormat(
                "Leave {0}.{1}",
                nameof(ZTCorporateIdentityLogoDeleteHandler),
                nameof(DeleteCustomCILogo)
            );
        }
    }

    private void InternalDeleteCustomCILogo()
    {
        // A null or empty configured path makes the DirectoryInfo constructor throw; the public
        // method catches and wraps that exception like any other failure.
        var zTLogoDirectoryPath = new System.IO.DirectoryInfo(
            this._ModelConfiguration.ZT.CustomCILogoDirPath
        );
        this.InternalDelete(zTLogoDirectoryPath);
    }

    /// <inheritdoc />
    public void DeleteCustomDeviceUploadLogo(bool throwException = true)
    {
        _Logger.LORVENIATraceFormat(
            "Enter {0}.{1} ...",
            nameof(ZTCorporateIdentityLogoDeleteHandler),
            nameof(DeleteCustomDeviceUploadLogo)
        );

        try
        {
            InternalDeleteDeleteCustomDeviceUploadLogo();

            return;
        }
        catch (BusinessLayerException ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoDeleteHandler)}.{nameof(DeleteCustomDeviceUploadLogo)}",
                ex
            );

            if (throwException)
                throw;

            return;
        }
        catch (Exception ex)
        {
            _Logger.LORVENIAError(
                $"{nameof(ZTCorporateIdentityLogoDeleteHandler)}.{nameof(DeleteCustomDeviceUploadLogo)} failed.",
                ex
            );

            if (throwException)
                throw new BusinessLayerException(
                    ZTResourceModelText.ZTCorporateIdentityLogoDeleteHandler_Delete_Failed
                );
            return;
        }
        finally
        {
            _Logger.LORVENIATraceFormat(
                "Leave {0}.{1}",
                nameof(ZTCorporateIdentityLogoDeleteHandler),
                nameof(DeleteCustomDeviceUploadLogo)
            );
        }
    }

    private void InternalDeleteDeleteCustomDeviceUploadLogo()
    {
        var zTLogoDirectoryPath = new System.IO.DirectoryInfo(
            this._ModelConfiguration.ZT.CustomDeviceUploadLogoDirPath
        );
        this.InternalDelete(zTLogoDirectoryPath);
    }

    private void InternalDelete(System.IO.DirectoryInfo logoDirectoryPath)
    {
        if (logoDirectoryPath == null)
            throw new ArgumentNullException(nameof(logoDirectoryPath));

        // The existence check and the delete run under one lock, so a save holding the same lock
        // cannot recreate the directory between the two steps.
        lock (this._Lock)
        {
            // A missing directory is not an error, so deleting twice in a row succeeds.
            // Delete(true) removes the directory together with all files and subdirectories in it.
            if (logoDirectoryPath.Exists)
                logoDirectoryPath.Delete(true);
        }
    }
}
