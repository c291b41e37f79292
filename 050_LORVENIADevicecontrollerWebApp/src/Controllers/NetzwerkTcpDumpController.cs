/*
 * Lets a user start and stop a packet capture on a chosen network interface, and list, download or
 * delete the resulting files. Every view is built by CreateNetzwerkTcpDumpUebersichtViewModel,
 * which reads the running state, the interfaces and, only while no capture runs, the stored files.
 * A non-blank running state is treated as an active capture: Start does nothing then, and the file
 * list stays empty. Failing actions log, put the exception message into ModelState and render the
 * Index view instead of redirecting.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using System.Reflection;
using log4net;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class NetzwerkTcpDumpController : Controller
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LORVENIA.Base.Service.Globals.GlobalConst.LoggerNameWebApp);

    private readonly INetworkService _NetzwerkService;
    private readonly INetworkTcpDumpService _NetworkTcpDumpService;

    public NetzwerkTcpDumpController()
    {
        _NetzwerkService = UnityConfigWebApp.GetConfiguredContainer().Resolve<INetworkService>() ?? throw new ArgumentNullException(nameof(_NetzwerkService));
        _NetworkTcpDumpService = UnityConfigWebApp.GetConfiguredContainer().Resolve<INetworkTcpDumpService>() ?? throw new ArgumentNullException(nameof(_NetworkTcpDumpService));
    }

    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Index()
    {
        try
        {
            var model = CreateNetzwerkTcpDumpUebersichtViewModel();
            return View(model);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("Error", ex);
            // The fallback model is built without any service call, so a failing service cannot
            // throw again here.
            var model = NetzwerkTcpDumpUebersichtViewModel.Create();
            ModelState.AddModelError("", ex.Message);
            return View(model);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Start(NetzwerkTcpDumpUebersichtViewModel network)
    {
        try
        {
            // Starts only when no capture is running. A second Start while one runs is ignored,
            // and the page simply re-renders with the current state.
            if (string.IsNullOrWhiteSpace(_NetworkTcpDumpService.GetRunningState()))
            {
                _NetworkTcpDumpService.Start(network.NetworkInterface);
            }
            var model = CreateNetzwerkTcpDumpUebersichtViewModel();
            return View("Index", model);
        }
        catch (Exception ex)
        {
            _logger.Fatal(nameof(Start), ex);
            ModelState.AddModelError("", ex.Message);
            // Unlike Index, this error path rebuilds the model through the services, so an
            // exception raised there leaves the action.
            var model = CreateNetzwerkTcpDumpUebersichtViewModel();
            return View("Index", model);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Stop()
    {
        try
        {
            _NetworkTcpDumpService.Stop();

            var model = CreateNetzwerkTcpDumpUebersichtViewModel();
            return View("Index", model);
        }
        catch (Exception ex)
        {
            _logger.Fatal(nameof(Stop), ex);
            ModelState.AddModelError("", ex.Message);

            var model = CreateNetzwerkTcpDumpUebersichtViewModel();
            return View("Index", model);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult DeleteFile(string filename)
    {
        try
        {
            _NetworkTcpDumpService.DeleteFile(filename);
            // Redirects after a successful post, so a browser reload does not repeat the delete.
            return RedirectToAction("Index");
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("NetzwerkTcpDump." + nameof(DeleteFile), ex);
            var model = CreateNetzwerkTcpDumpUebersichtViewModel();
            ModelState.AddModelError("", ex.Message);
            return View("Index", model);
        }
    }

    [HttpGet]
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult DownloadFile(string filename)
    {
        try
        {
            var path = _NetworkTcpDumpService.GetDownloadPath(filename);
            // FileShare.Read lets other readers open the file meanwhile. The File result takes the
            // stream and disposes it after sending.
            var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            // The download name is the file-name part of the path the service resolved, not the
            // raw request value.
            return File(stream, "application/octet-stream", System.IO.Path.GetFileName(path));
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("NetzwerkTcpDump." + nameof(DownloadFile), ex);
            var model = CreateNetzwerkTcpDumpUebersichtViewModel();
            ModelState.AddModelError("", ex.Message);
            return View("Index", model);
        }
    }

    private NetzwerkTcpDumpUebersichtViewModel CreateNetzwerkTcpDumpUebersichtViewModel()
    {
        var state = _NetworkTcpDumpService.GetRunningState();

        var networkInterfaces = _NetzwerkService.GetAll();
        // Stays an empty array while the state is non-blank, so the view never receives a null
        // file list.
        var files = Array.Empty<NetworkTcpDumpModel>();
        if (string.IsNullOrWhiteSpace(state))
            files = _NetworkTcpDumpService.GetAllFiles();
        return NetzwerkTcpDumpUebersichtViewModel.Create(networkInterfaces, files, state);
    }
}
