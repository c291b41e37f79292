/*
 * Builds the permission profile page and runs its actions: loading the profile from the management
 * system, uploading a profile file and downloading the stored one. The constructor resolves three
 * services from the Unity container and throws as soon as one resolves to null. Each action ends
 * in the Index view, whose model comes from CreateViewModel. That model combines the time of the
 * last management-system sync, the profile info from the permission service and the device
 * registration. Exceptions are logged and shown on the page as model-state errors, so a failure
 * still renders the page.
 */
using System;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

/// <summary>
/// The door controller's permission profile: its counts, upload (signed or unsigned, checked by the permission
/// service against the signing mode), download and the load from the management system.
/// </summary>
public class BerechtigungsProfilController : Controller
{
    private static readonly ILog _logger =
        LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

    private readonly IBerechtigungService _BerechtigungService;
    private readonly IBerechtigungsprofilDataHubBusinessService _BerechtigungsprofilDataHubBusinessService;
    private readonly IDeviceRegisterService _DeviceRegisterService;

    public BerechtigungsProfilController()
    {
        // The `??` turns a null resolution into an ArgumentNullException, so the controller cannot
        // be built with a missing service.
        _BerechtigungService = UnityConfigWebApp.GetConfiguredContainer()
                                   .Resolve<IBerechtigungService>() ??
                               throw new ArgumentNullException("berechtigungService");

        _BerechtigungsprofilDataHubBusinessService = UnityConfigWebApp.GetConfiguredContainer()
                                                         .Resolve<IBerechtigungsprofilDataHubBusinessService>() ??
                                                     throw new ArgumentNullException("berechtigungsprofilDataHubBusinessService");

        _DeviceRegisterService = UnityConfigWebApp.GetConfiguredContainer()
                                     .Resolve<IDeviceRegisterService>() ??
                                 throw new ArgumentNullException("deviceRegisterService");
    }

    public IActionResult Index()
    {
        try
        {
            return View(CreateViewModel());
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("Berechtigungsprofil Index", ex);
            ModelState.AddModelError(string.Empty, ex.Message);
            // The model is built without the services here, because CreateViewModel is what just
            // threw.
            return View(BerechtigungsProfilViewModel.Create(null, null));
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult DownloadFromManagement()
    {
        try
        {
            // "User from WebApp" is passed as the caller's name. The two flags are passed as
            // given.
            var result = _BerechtigungsprofilDataHubBusinessService.SyncBerechtigungprofil("User from WebApp", true, true);
            var vm = CreateViewModel(result);
            // NoData counts as a normal outcome and adds no error. The view model carries the
            // result in every case.
            if (result != EnumWorkerServiceResult.Success && result != EnumWorkerServiceResult.NoData)
            {
                _logger.LORVENIAError("Error Download Berechtigungsprofil from DataHub");
                ModelState.AddModelError(string.Empty, "Error: " + result + ". See logfile for details.");
            }

            // Returns the Index view by name, because this action has no view of its own.
            return View("Index", vm);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("Berechtigungsprofil Download", ex);
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", CreateViewModel());
        }
    }

    /// <summary>
    /// The login filter lets this action through without a session, so the page it answers with has no user.
    /// </summary>
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult UploadBerechtigungsProfil(BerechtigungsProfilViewModel vm, bool isSigned = true)
    {
        // Read before the try so that the catch can still log the file name. The catch uses `?.`
        // because the file may be null.
        var uploadedFile = vm.RegelFile;
        try
        {
            if (uploadedFile == null)
            {
                throw new ArgumentException("Bitte Datei wählen");
            }

            // The whole upload is buffered in memory because UpdateV2 takes a byte array. The
            // upload time is the time of the request.
            using (var ms = new System.IO.MemoryStream())
            {
                uploadedFile.CopyTo(ms);
                _BerechtigungService.UpdateV2(ms.ToArray(), DateTimeOffset.Now, isSigned, false, true);
            }

            // Built after UpdateV2, so the page already shows the new profile info together with
            // the uploaded file's name and size.
            var viewModelOk = CreateViewModel();
            viewModelOk.FileName = uploadedFile.FileName;
            viewModelOk.ContentLength = uploadedFile.Length;
            return View("Index", viewModelOk);
        }
        catch (Exception ex)
        {
            // Every rejection, including the missing-file ArgumentException, is logged with the
            // file name and shown as a model error.
            _logger.Error(ex.Message + @" " + uploadedFile?.FileName);
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", CreateViewModel());
        }
    }

    public IActionResult Download()
    {
        var content = _BerechtigungService.GetBerechtigungsXmlFileContent();
        // Null content means no profile file could be read, so no file is sent and Index shows the
        // load error instead.
        if (content == null)
        {
            ModelState.AddModelError(string.Empty, WebAppText.BerechtigungsProfil_Index_Load_Error_Message);
            return View("Index", CreateViewModel());
        }

        // The file name carries the download time as year, month, day, hour and minute, so
        // repeated downloads get distinct names.
        return File(content, "text/xml", $"LORVENIA_Berechtigungsprofil_{DateTimeOffset.Now:yyyyMMddHHmm}.xml");
    }

    private BerechtigungsProfilViewModel CreateViewModel(EnumWorkerServiceResult? downloadResult = null)
    {
        // A LastRun of DateTimeOffset.MinValue means no sync has run yet. It is passed as null so
        // the page shows no time.
        var lastRun = _BerechtigungsprofilDataHubBusinessService.LastRun;
        // HttpContext is passed only when the request has a signed-in AuthPrincipal. An anonymous
        // upload therefore builds the model with null.
        return BerechtigungsProfilViewModel.Create(HttpContext.User is AuthPrincipal ? HttpContext : null,
            lastRun > DateTimeOffset.MinValue ? lastRun : null, null, _BerechtigungService.GetBerechtigungsProfilInfo(),
            _DeviceRegisterService.GetRegisterDeviceModel(), downloadResult);
    }
}
