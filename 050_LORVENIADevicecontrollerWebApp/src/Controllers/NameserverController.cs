/*
 * Provides the list, create, edit and delete pages for nameserver entries, all backed by one
 * nameserver service resolved from the Unity container in the constructor. A single entry is
 * identified by the pair of nameserver and description passed to the GET actions. Posted forms are
 * converted to the service model with WriteModel before Add, Edit or Delete is called. Successful
 * posts redirect to Index; failures are logged as fatal and either re-render the posted form or
 * fall back to the overview, with the exception message as a model error.
 */
#region Using

using System;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;
using NameserverModel = LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.NameserverModel;

#endregion

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class NameserverController : Controller
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

    private readonly INameserverService _NameserverService;

    /// <summary>
    /// Throws at construction when the container yields no service, so no action ever runs without
    /// one.
    /// </summary>
    public NameserverController()
    {
        _NameserverService = UnityConfigWebApp.GetConfiguredContainer().Resolve<INameserverService>();
        if (_NameserverService == null)
        {
            throw new ArgumentNullException(nameof(_NameserverService));
        }
    }

    // GET
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Index()
    {
        try
        {
            NameserverUebersichtViewModel viewmodel = CreateNameserverUebersichtViewModel();
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(NameserverController)}.{nameof(Index)}", e);
            NameserverUebersichtViewModel viewmodel = NameserverUebersichtViewModel.Create();
            ModelState.AddModelError("", e.Message);
            return View(viewmodel);
        }
    }

    //GET
    public IActionResult Edit(string nameserver, string description)
    {
        try
        {
            // Loads the entry matching both nameserver and description; if the lookup throws, the
            // Index view is rendered with the full list and the error.
            NameserverViewModel viewmodel = NameserverViewModel.Create(_NameserverService.Get(nameserver, description));
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(NameserverController)}.{nameof(Edit)}", e);
            NameserverUebersichtViewModel viewmodel = CreateNameserverUebersichtViewModel();
            ModelState.AddModelError("", e.Message);
            // The view is named explicitly because the current action is Edit; the list was
            // fetched again for it.
            return View("Index", viewmodel);
        }
    }

    // POST
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Edit(NameserverViewModel viewModel)
    {
        // Mapping runs before the try block, so only exceptions from the service call are turned
        // into a model error on the re-rendered form.
        NameserverModel nameserverModel = viewModel.WriteModel<NameserverViewModel, NameserverModel>(Request.HttpContext);

        try
        {
            _NameserverService.Edit(nameserverModel);
            return RedirectToAction("Index");
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(NameserverController)}.{nameof(Edit)}", e);
            ModelState.AddModelError("", e.Message);
            // Returns the posted view model unchanged, so the user keeps their input alongside the
            // error.
            return View(viewModel);
        }
    }

    //GET
    public IActionResult Create()
    {
        try
        {
            // Starts from an empty view model; nothing is persisted until the POST overload runs.
            NameserverViewModel viewmodel = NameserverViewModel.Create();
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(NameserverController)}.{nameof(Create)}", e);
            ModelState.AddModelError("", e.Message);
            return RedirectToAction("Index");
        }
    }

    // POST
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Create(NameserverViewModel viewModel)
    {
        NameserverModel nameserverModel = viewModel.WriteModel<NameserverViewModel, NameserverModel>(Request.HttpContext);

        try
        {
            _NameserverService.Add(nameserverModel);
            return RedirectToAction("Index");
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(NameserverController)}.{nameof(Create)}", e);
            ModelState.AddModelError("", e.Message);
            return View(viewModel);
        }
    }

    //GET
    public IActionResult Delete(string nameserver, string description)
    {
        try
        {
            // Shows the entry for confirmation; the deletion itself happens only in the POST
            // overload.
            NameserverViewModel viewmodel = NameserverViewModel.Create(_NameserverService.Get(nameserver, description));
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(NameserverController)}.{nameof(Delete)}", e);
            NameserverUebersichtViewModel viewmodel = CreateNameserverUebersichtViewModel();
            ModelState.AddModelError("", e.Message);
            return View("Index", viewmodel);
        }
    }

    // POST
    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Delete(NameserverViewModel viewModel)
    {
        try
        {
            // Unlike Edit and Create, mapping sits inside the try, so a mapping failure also
            // re-renders the form with the error.
            NameserverModel nameserverModel = viewModel.WriteModel<NameserverViewModel, NameserverModel>(Request.HttpContext);
            _NameserverService.Delete(nameserverModel);
            return RedirectToAction("Index");
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(NameserverController)}.{nameof(Delete)}", e);
            ModelState.AddModelError("", e.Message);
            return View(viewModel);
        }
    }

    #region private methods

    /// <summary>
    /// Builds the overview from every entry the service returns; used by Index and by the error
    /// paths of Edit and Delete.
    /// </summary>
    private NameserverUebersichtViewModel CreateNameserverUebersichtViewModel()
    {
        NameserverModel[] nameserverModels = _NameserverService.GetAll();
        return NameserverUebersichtViewModel.Create(nameserverModels);
    }

    #endregion
}
