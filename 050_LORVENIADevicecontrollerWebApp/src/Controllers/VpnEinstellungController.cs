/*
 * Lists, uploads, downloads, deletes, activates and deactivates VPN setting files on the device
 * through an IVpnService taken from the Unity container when the controller is built. Each action
 * catches its exceptions, logs them as fatal and puts the message into ModelState under an empty
 * key. It then renders either the Index overview, rebuilt with a fresh GetAll call, or the upload
 * form. Activating or deactivating a file does not return here directly: RestartNetwork sends the
 * browser to NetzwerkEinstellung/RestartAndRedirect with a return URL that points back to this
 * controller.
 */
using System;
using System.Linq;
using System.Reflection;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class VpnEinstellungController : Controller
{
    private static readonly ILog _logger =
        LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

    private readonly IVpnService _VpnService;

    public VpnEinstellungController()
    {
        // If the container yields null, the constructor throws, so every action can use
        // _VpnService without a null check.
        _VpnService = UnityConfigWebApp.GetConfiguredContainer()
                          .Resolve<IVpnService>() ??
                      throw new ArgumentNullException("vpnService");
    }

    /// <summary>
    ///     Overview
    /// </summary>
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Index()
    {
        try
        {
            var model = CreateVpnEinstellungFileUebersichtViewModel();
            return View(model);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VpnEinstellungController.Index", ex);
            // Index falls back to an empty model rather than calling
            // CreateVpnEinstellungFileUebersichtViewModel again, because that same GetAll call is
            // the one that just failed.
            var error = VpnEinstellungFileUebersichtViewModel.Create();

            ModelState.AddModelError(string.Empty, ex.Message);

            return View(error);
        }
    }

    /// <summary>
    ///     UploadFile
    /// </summary>
    public IActionResult UploadFile()
    {
        try
        {
            // The form model carries the allowed file extensions so the view can show or limit
            // them; the same call rebuilds the form on every upload error below.
            var model = VpnEinstellungFileUploadViewModel.CreateFromModel(VpnService.AllowedUploadFileExtensions);
            return View(model);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VpnEinstellungController.UploadFile", ex);
            // Rebuilding the overview calls GetAll again, and an exception thrown there is not
            // caught by this block.
            var errorOverview = CreateVpnEinstellungFileUebersichtViewModel();
                
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", errorOverview);
        }
    }
    /// <summary>
    ///     UploadFile
    /// </summary>
    [HttpPost]
    [ValidateAntiForgeryToken]
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult UploadFile(VpnEinstellungFileUploadViewModel uploadViewModel)
    {
        // The null-conditional passes null when no model was bound, and Upload reports that as a
        // missing file.
        return Upload(uploadViewModel?.FileContent);
    }

    #region Actions

    /// <summary>
    /// DownloadFile from VPN.
    /// </summary>
    public IActionResult DownloadFile(string filename)
    {
        try
        {
            var downloadResult = _VpnService.DownloadFile(filename);

            // A null result and a result without content are both treated as a failed download and
            // go through the catch below.
            if (downloadResult?.FileContent == null)
            {
                throw new Exception(Resources.WebAppText.VpnEinstellung_DownloadFile_Error_Message);
            }

            // The generic octet-stream type makes the browser save the file under the name the
            // service returned rather than display it.
            return File(downloadResult.FileContent, "application/octet-stream", downloadResult.FileName);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VpnEinstellungController.DownloadFile", ex);
            var errorOverview = CreateVpnEinstellungFileUebersichtViewModel();
                
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", errorOverview);
        }
    }

    /// <summary>
    ///  Datei löschen
    /// </summary>
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult DeleteFile(string filename)
    {
        try
        {
            _VpnService.DeleteFile(filename); 
                
            // A redirect, not a view, so the overview is reloaded with a GET after the delete.
            return RedirectToAction("Index");
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VpnEinstellungController.DeleteFile", ex);
            var errorOverview = CreateVpnEinstellungFileUebersichtViewModel();
                
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", errorOverview);
        }
    }

    /// <summary>
    ///  Aktivieren
    /// </summary>
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult ActivateFile(string filename)
    {
        try
        {
            _VpnService.ActivateFile(filename); 
                
            // Only reached when ActivateFile returned without throwing, so the network restart
            // happens only after a successful change.
            return RestartNetwork();
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VpnEinstellungController.ActivateFile", ex);
            var errorOverview = CreateVpnEinstellungFileUebersichtViewModel();
                
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", errorOverview);
        }
    }

    /// <summary>
    ///  Deaktivieren
    /// </summary>
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult DeactivateFile(string filename)
    {
        try
        {
            _VpnService.DeactivateFile(filename); 
                
            // Same restart-and-return flow as ActivateFile.
            return RestartNetwork();
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VpnEinstellungController.DeactivateFile", ex);
            var errorOverview = CreateVpnEinstellungFileUebersichtViewModel();
                
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", errorOverview);
        }
    } 
    #endregion

    /// <summary>
    /// Two levels of handling: a BusinessLayerException from the service's UploadFile is caught by
    /// the inner block, and anything else, including the missing-file exception thrown before that
    /// block, reaches the outer catch. Both paths show the upload form again with the error.
    /// </summary>
    private IActionResult Upload(Microsoft.AspNetCore.Http.IFormFile uploadedFile)
    {
        try
        {
            if (uploadedFile == null)
            {
                // The "choose file" button text becomes the error message; it is thrown outside
                // the inner try, so the outer catch handles it.
                throw new RENBETIX.Core.BusinessLayer.BusinessLayerException(Resources.WebAppText._btn_chooseFile_Display);
            }

            var fileContent = GetFileContent(uploadedFile);
            try
            {
                _VpnService.UploadFile(uploadedFile.FileName, fileContent);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException ex)
            {
                _logger.LORVENIAFatal("VpnEinstellungController.Upload-BL", ex);
                var errorVpnView = VpnEinstellungFileUploadViewModel.CreateFromModel(VpnService.AllowedUploadFileExtensions);
                
                ModelState.AddModelError(string.Empty, ex.Message);                
                return View("UploadFile", errorVpnView);
            }
            finally
            {
                // Clears the local reference to the uploaded bytes whether or not the upload
                // succeeded.
                fileContent = null;
            }
                
            return RedirectToAction("Index");
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("VpnEinstellungController.Upload", ex);
            var errorVpnView = VpnEinstellungFileUploadViewModel.CreateFromModel(VpnService.AllowedUploadFileExtensions);
                
            ModelState.AddModelError(string.Empty, ex.Message + @"  ");
            return View("UploadFile", errorVpnView);
        }
    }

    /// <summary>
    /// Reads the whole upload into memory through a MemoryStream and returns it as one array, so
    /// the file size sets the memory used.
    /// </summary>
    private byte[] GetFileContent(Microsoft.AspNetCore.Http.IFormFile uploadedFile)
    {
        byte[] fileContent = null;

        using (var ms = new System.IO.MemoryStream())
        {
            uploadedFile.CopyTo(ms);
            fileContent = ms.ToArray();
        }

        return fileContent;
    }

    private VpnEinstellungFileUebersichtViewModel CreateVpnEinstellungFileUebersichtViewModel()
    {
        var vpnFiles = _VpnService.GetAll();
        return VpnEinstellungFileUebersichtViewModel.CreateFromModel(vpnFiles);
    }

    /// <summary>
    /// Builds the absolute URL of this controller's page from the current request. For example, a
    /// request to host:8080 gives a return URL for host:8080 with the path VpnEinstellung, which
    /// the network controller redirects to after the restart.
    /// </summary>
    private IActionResult RestartNetwork()
    {
        var uriBuilder = new UriBuilder()
        {
            Scheme = HttpContext.Request.Scheme,
            Host = HttpContext.Request.Host.Host,
            Path = "VpnEinstellung"
        };
        // Host.Port is null when the request had no explicit port; in that case the builder's port
        // is left unset.
        if (HttpContext.Request.Host.Port != null)
        {
            uriBuilder.Port = (int)HttpContext.Request.Host.Port;
        }
        var returnurl = uriBuilder.ToString();

        return RedirectToAction("RestartAndRedirect", "NetzwerkEinstellung", new { returnurl = returnurl });
    }
}
