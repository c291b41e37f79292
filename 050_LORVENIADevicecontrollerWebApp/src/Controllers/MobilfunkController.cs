/*
 * Serves the cellular modem pages of the web app: an overview, a configuration form, a
 * connection-information page and a JSON endpoint for signal strength. Every action loads its data
 * through private builder methods that call the three services resolved in the constructor, turn
 * service models into view models, and fall back to empty view models when a service returns null.
 * Internet reachability is probed only when the modem reports the Connected state, so the network
 * check is skipped for a disconnected or unknown modem. Each action catches all exceptions, logs
 * them as fatal and still renders its view with an empty model and the exception message as a
 * model error.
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
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

#endregion

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class MobilfunkController : Controller
{
    /// <summary>
    /// Static, so one logger is shared by all controller instances and requests; it is looked up by
    /// the entry assembly and the web-app logger name.
    /// </summary>
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

    private readonly IMobilfunkService _MobilfunkService;
    private readonly IMobilfunkMccMncService _MobilfunkMccMncService;
    private readonly INetworkService _NetworkService;

    /// <summary>
    /// Resolves all three services from the configured Unity container each time a controller is
    /// constructed and throws if any comes back null, so a missing service makes controller
    /// creation fail instead of failing inside an action.
    /// </summary>
    public MobilfunkController()
    {
        _MobilfunkService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IMobilfunkService>();
        if (_MobilfunkService == null)
        {
            throw new ArgumentNullException(nameof(_MobilfunkService));
        }

        _MobilfunkMccMncService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IMobilfunkMccMncService>();
        if (_MobilfunkMccMncService == null)
        {
            throw new ArgumentNullException(nameof(_MobilfunkMccMncService));
        }

        _NetworkService = UnityConfigWebApp.GetConfiguredContainer().Resolve<INetworkService>();
        if (_NetworkService == null)
        {
            throw new ArgumentNullException(nameof(_NetworkService));
        }
    }

    /// <summary>
    /// NoStore with no cache location makes every request read the modem data again instead of
    /// showing a cached overview.
    /// </summary>
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Index()
    {
        try
        {
            MobilfunkUebersichtViewModel viewmodel = CreatMobilfunkUebersichtViewModel();
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal(nameof(MobilfunkController) + " " + nameof(Index), e);
            // Falls back to an empty overview so the page still renders; the empty key makes the
            // message a model-level error for the validation summary.
            MobilfunkUebersichtViewModel viewmodel = MobilfunkUebersichtViewModel.Create();
            ModelState.AddModelError("", e.Message);
            return View(viewmodel);
        }
    }


    #region Edit Konfiguration


    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult EditKonfiguration()
    {
        try
        {
            MobilfunkKonfigurationViewModel viewmodel = CreatMobilfunkKonfigurationViewModel();
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal(nameof(EditKonfiguration), e);
            MobilfunkKonfigurationViewModel viewmodel = MobilfunkKonfigurationViewModel.Create();
            ModelState.AddModelError("", e.Message);
            return View(viewmodel);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult EditKonfiguration(MobilfunkKonfigurationViewModel vm)
    {
        try
        {
            // Converts the posted view model to the service model using the current HTTP context;
            // after SetKonfiguration stores it, the user is sent back to the overview.
            MobilfunkKonfigurationModel model = vm.WriteModel<MobilfunkKonfigurationViewModel, MobilfunkKonfigurationModel>(Request.HttpContext);
            _MobilfunkService.SetKonfiguration(model);

            _logger.LORVENIADebug("Mobilfunkkonfiguration übernommen");
            return RedirectToAction("Index");
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal(nameof(EditKonfiguration), e);
            // On failure the posted values are discarded and the form is reloaded from the device,
            // so the user sees the stored configuration plus the error, not what they typed.
            vm = CreatMobilfunkKonfigurationViewModel();
            ModelState.AddModelError("", e.Message);
        }

        return View(vm);
    }

    #endregion


    #region Connection Information

    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult IndexConnectionInformation()
    {
        try
        {
            _logger.LORVENIADebug("IndexConnectionInformation ...");
            
            MobilfunkConnectionInformationViewModel viewmodel = CreatMobilfunkConnectionInformationViewModel();

            _logger.LORVENIADebug("IndexConnectionInformation completed");
            
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"GetConnectionInformation", e);
            var viewmodel = MobilfunkConnectionInformationViewModel.Create();
            ModelState.AddModelError("", e.Message);
            return View(viewmodel);
        }
    }

    #endregion

    #region Rssi Information

    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult GetRssiInformation()
    {
        try
        {
            MobilfunkRssiInformationViewModel viewmodel = CreatMobilfunkRssiInformationViewModel();
            // Returned as JSON rather than a view, so the signal data can be fetched separately
            // from the overview page.
            return Json(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(GetRssiInformation)}", e);
            ModelState.AddModelError("", e.Message);
            // Errors surface as HTTP 400 with the exception message as the body.
            return BadRequest(e.Message);
        }
    }

    #endregion

    #region private methods

    /// <summary>
    ///     Lade die Konfigurationsdaten aus dem Device.
    /// </summary>
    /// <returns></returns>
    private MobilfunkUebersichtViewModel CreatMobilfunkUebersichtViewModel()
    {
        MobilfunkKonfigurationViewModel konfigurationViewModel = CreatMobilfunkKonfigurationViewModel();

        // RSSI data is fetched only when the configuration reports available hardware; otherwise
        // the overview is built with null RSSI data.
        if (konfigurationViewModel != null && konfigurationViewModel.IsHardwareAvailable)
        {
            //UI zeigt auch Infos an, also dann auch die Zusatzinformationen laden.

            MobilfunkRssiInformationViewModel? rssiInformationViewModel = CreatMobilfunkRssiInformationViewModel();

            return MobilfunkUebersichtViewModel.Create(konfigurationViewModel, rssiInformationViewModel);
        }
        else
        {
            return MobilfunkUebersichtViewModel.Create(konfigurationViewModel, null);
        }
    }

    /// <summary>
    ///     Lade die Konfigurationsdaten aus dem Device.
    /// </summary>
    /// <returns></returns>
    private MobilfunkKonfigurationViewModel CreatMobilfunkKonfigurationViewModel()
    {
        // When the service returns no configuration, the view model is created without it but
        // still receives the full MCC/MNC list for selection.
        MobilfunkKonfigurationModel? konfigurationModel = _MobilfunkService.GetKonfiguration();

        MobilfunkMccMncModel[] mccMncModels = _MobilfunkMccMncService.GetAll();

        MobilfunkKonfigurationViewModel viewmodel;
        if (konfigurationModel == null)
        {
            viewmodel = MobilfunkKonfigurationViewModel.Create(mccMncModels);
        }
        else
        {
            viewmodel = MobilfunkKonfigurationViewModel.CreateFromModel(konfigurationModel, mccMncModels);
        }

        return viewmodel;
    }

    /// <summary>
    ///     Ermittle die Connection-Informationen des Mobilfunk-Modems.
    /// </summary>
    /// <returns></returns>
    private MobilfunkConnectionInformationViewModel CreatMobilfunkConnectionInformationViewModel()
    {
        MobilfunkConnectionInformationModel? mobilfunkConnectionInformationModel = _MobilfunkService.GetConnectionInformation();
        MobilfunkConnectionInformationViewModel viewModel;
        if (mobilfunkConnectionInformationModel == null)
        {
            viewModel = MobilfunkConnectionInformationViewModel.Create();
        }
        else
        {
            // The internet check runs only when connection info exists; CheckInternetConnection
            // may still return null, which CreateFromModel receives as is.
            NetworkCheckModel? networkCheckModel = CheckInternetConnection(mobilfunkConnectionInformationModel);
            viewModel = MobilfunkConnectionInformationViewModel.CreateFromModel(mobilfunkConnectionInformationModel, networkCheckModel);
        }

        return viewModel;
    }

    /// <summary>
    ///     Ermittle die RSSI-Informationen des Mobilfunk-Modems.
    /// </summary>
    /// <returns></returns>
    private MobilfunkRssiInformationViewModel CreatMobilfunkRssiInformationViewModel()
    {
        MobilfunkRssiInformationModel? mobilfunkRssiModel = _MobilfunkService.GetRssiInformation();

        MobilfunkRssiInformationViewModel viewModel;
        if (mobilfunkRssiModel == null)
        {
            viewModel = MobilfunkRssiInformationViewModel.Create();
        }
        else
        {
            // Same rule as for connection info: the network check runs only when RSSI data exists.
            NetworkCheckModel? networkCheckModel = CheckInternetConnection(mobilfunkRssiModel);
            viewModel = MobilfunkRssiInformationViewModel.CreateFromModel(mobilfunkRssiModel, networkCheckModel);
        }

        return viewModel;
    }

    /// <summary>
    ///     Prüft, ob es eine Verbindung ins Internet gibt.
    /// </summary>
    /// <param name="mobilfunkInformationModel"></param>
    /// <returns></returns>
    private NetworkCheckModel? CheckInternetConnection(MobilfunkInformationModel? mobilfunkInformationModel)
    {
        // A null model or a null, empty or blank ConnectionState gives null, meaning no check was
        // run.
        if (string.IsNullOrWhiteSpace(mobilfunkInformationModel?.ConnectionState))
        {
            return null;
        }

        // Compares with the enum member's name ignoring case, so "connected" or "CONNECTED" pass,
        // while any other state such as "Disconnected" returns null without touching the network.
        if (mobilfunkInformationModel.ConnectionState.Equals(MobilfunkConnectionStateEnum.Connected.ToString(), StringComparison.OrdinalIgnoreCase) == false)
        {
            return null;
        }

        // Reached only for a connected modem; the actual reachability probe is left to the network
        // service.
        return _NetworkService.CheckInternetConnection();
    }

    #endregion
}
