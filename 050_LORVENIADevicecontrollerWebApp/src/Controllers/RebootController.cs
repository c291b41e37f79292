/*
 * Shows and edits the automatic reboot setting and triggers a manual reboot. The reboot service
 * comes from the container, while the device lifecycle arrives through constructor injection. The
 * lifecycle is handed to the service on every construction, before any action runs. A successful
 * reboot renders the Reboot view with the URL the browser should return to, which defaults to the
 * application base URL.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Extensions.Models;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using log4net;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class RebootController : Controller
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameWebApp);

    private readonly IRebootService _RebootService;

    public RebootController(IDeviceControllerLifecycle deviceControllerLifecycle)
    {
        _RebootService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IRebootService>() ?? throw new ArgumentNullException(nameof(_RebootService));
        _ = deviceControllerLifecycle ?? throw new ArgumentNullException(nameof(deviceControllerLifecycle));
        // Runs in the constructor, so every action sees a service already set up with this
        // lifecycle.
        _RebootService.Setup(deviceControllerLifecycle);
    }

    public IActionResult Index()
    {
        try
        {
            var model = CreateViewModel();
            return View(model);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal(nameof(RebootController) + "." + nameof(Index), ex);
            var model = RebootViewModel.Create();
            ModelState.AddModelError("", ex.Message);
            return View(model);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Index(RebootViewModel vm)
    {
        try
        {
            _RebootService.Reboot("User from WebApp");
            var newUrl = GetNewUrl();
            return View(nameof(Reboot), newUrl);
        }
        catch (BusinessLayerException blex)
        {
            _logger.LORVENIAFatal(nameof(RebootController) + "." + nameof(Index), blex);
            vm = CreateViewModel();
            ModelState.AddModelError("", blex.Message);
            return View(vm);
        }
    }

    /// <summary>
    /// Also reachable as a GET. A missing or blank newUrl falls back to the base URL.
    /// </summary>
    public IActionResult Reboot(string? newUrl = null)
    {
        var retUrl = GetNewUrl(newUrl);
        return View(nameof(Reboot), retUrl);
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult EditAutoReboot(RebootViewModel vm)
    {
        try
        {
            // WriteModel converts the posted view model to a RebootModel using the current
            // HttpContext. On success, the redirect reloads the stored setting.
            var model = vm.WriteModel<RebootViewModel, Interfaces.BusinessLayer.Interfaces.Models.RebootModel>(HttpContext);
            _RebootService.EditAutoRebootSetting(model);
            return RedirectToAction(nameof(Index));
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal(nameof(RebootController) + "." + nameof(EditAutoReboot), ex);
            vm = CreateViewModel();
            ModelState.AddModelError("", ex.Message);
            return View(nameof(Index), vm);
        }
    }

    private string GetNewUrl(string? newUrl = null)
    {
        // Whitespace-only values count as absent; for example, " " yields AppBaseUrl.
        if (!string.IsNullOrWhiteSpace(newUrl))
        {
            return newUrl;
        }

        return RenbetixHttpContext.AppBaseUrl;
    }

    private RebootViewModel CreateViewModel()
    {
        // Only the first stored setting is shown. When there is none, Create receives null.
        var autoReboot = _RebootService.GetAllAutoRebootSetting().FirstOrDefault();
        return RebootViewModel.Create(autoReboot);
    }
}
