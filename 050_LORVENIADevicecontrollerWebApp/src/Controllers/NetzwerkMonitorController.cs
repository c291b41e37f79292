/*
 * Serves the network monitor page and a ping check. Index asks the monitor service for entries
 * that have a status and wraps them in an overview model. Refresh is a post that only redirects
 * back to Index. Ping asks the network service to check a host and always answers with JSON,
 * whether the check succeeds, returns nothing or throws. Both services are taken from the
 * configured container when the controller is built.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class NetzwerkMonitorController : Controller
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameWebApp);

    private readonly INetworkMonitorService _NetworkMonitorService;

    private readonly INetworkService _NetworkService;

    public NetzwerkMonitorController()
    {
        // Services come from the shared container, not from constructor injection. A null
        // resolution fails construction, using the field name as the parameter name.
        _NetworkMonitorService = UnityConfigWebApp.GetConfiguredContainer().Resolve<INetworkMonitorService>() ?? throw new ArgumentNullException(nameof(_NetworkMonitorService));
        _NetworkService = UnityConfigWebApp.GetConfiguredContainer().Resolve<INetworkService>() ?? throw new ArgumentNullException(nameof(_NetworkService));
    }

    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Index()
    {
        try
        {
            var onlyWithStatus = true;
            var modelUebersicht = NetzwerkMonitorUebersichtModel.Create(_NetworkMonitorService.GetAll(onlyWithStatus));

            return View(modelUebersicht);
        }
        catch (Exception gex)
        {
            _logger.LORVENIAFatal("", gex);
            ModelState.AddModelError("", gex.Message);
        }

        // Reached only after an exception. The view gets no model, and the error reaches the page
        // through ModelState.
        return View();
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Refresh()
    {
        return RedirectToAction(nameof(Index));
    }

    [HttpPost]
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Ping(string hostName, bool withPing = true)
    {
        try
        {
            var network = _NetworkService.CheckInternetConnection(hostName, withPing);
            if (network == null)
            {
                // Keeps the same three-value shape as a success (DNS ok, ping ok, message), so the
                // client parses only one format.
                return Json(new Tuple<bool, bool, string>(false, false, "error on check"));
            }

            return Json(new Tuple<bool, bool, string>(network.IsDnsResolveOk, network.IsPingOk, network.Message));
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal(nameof(Ping), ex);
            return Json(new Tuple<bool, bool, string>(false, false, ex.Message));
        }
    }
}
