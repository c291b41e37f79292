/*
 * Serves MVC pages to list, add, edit and delete ProfilTuerController profiles and to send Start,
 * Stop, Restart and MontageModus commands to the hardware service. Services are resolved from the
 * Unity container once per controller instance, in the constructor. Command actions render the
 * Index view directly through CreateUebersichtViewModel, which gathers the profile list, the
 * standard and running profiles, start and MontageModus info, the restart-required flag and the
 * admin role into one overview model. On failure, a BusinessLayerException message goes into
 * ModelState; Restart, Start and MontageModus also log any other exception as fatal before
 * redirecting.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Exceptions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class HardwareProfileController : Controller
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly()!, GlobalConst.LoggerNameWebApp);
    
    private readonly IProfilTuerControllerService _ProfilTuerControllerService;
    private readonly IEingangService _EingangService;
    private readonly IGeraeteService _GeraeteService;
    private readonly IHardwareService _HardwareService;
    private readonly IRestartRequiredService _RestartRequiredService;

    /// <summary>
    /// A null from the container throws ArgumentNullException, so construction fails unless all
    /// five services resolve.
    /// </summary>
    public HardwareProfileController()
    {
        var profilTuerControllerService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IProfilTuerControllerService>();
        _ProfilTuerControllerService = profilTuerControllerService ?? throw new ArgumentNullException(nameof(profilTuerControllerService));

        var eingangService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEingangService>();
        _EingangService = eingangService ?? throw new ArgumentNullException(nameof(eingangService));

        var geraeteService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IGeraeteService>();
        _GeraeteService = geraeteService ?? throw new ArgumentNullException(nameof(geraeteService));

        var hardwareService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHardwareService>();
        _HardwareService = hardwareService ?? throw new ArgumentNullException(nameof(hardwareService));

        var restartRequiredService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IRestartRequiredService>();
        _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
    }

    public IActionResult Index()
    {
        try
        {
            // Passing null means no profile is preselected in the overview.
            var viewModel = CreateUebersichtViewModel(null);
            
            return View(viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            var viewModel = HardwareProfileUebersichtViewModel.Create();
            
            return View(viewModel);
        }
    }

    public IActionResult Create()
    {
        try
        {
            var viewModel = new HardwareProfileViewModel();

            return View(viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            var viewModel = HardwareProfileUebersichtViewModel.Create();
            
            return View(viewModel);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Create(HardwareProfileViewModel viewModel)
    {
        try
        {
            // Conversion happens inside the try, but only BusinessLayerException is caught; in
            // that case the posted view model is shown again with the message.
            var profilTuerControllerModel = viewModel.WriteModel<HardwareProfileViewModel, ProfilTuerControllerModel>(HttpContext);

            _ProfilTuerControllerService.Add(profilTuerControllerModel);
             
            return RedirectToAction("Index");
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            return View(viewModel);
        }
    }

    public IActionResult Edit(Guid id)
    {
        try
        {   
            var profilTuerControllerModel = _ProfilTuerControllerService.Get(id);

            var viewModel = HardwareProfileViewModel.Create(profilTuerControllerModel);
            
            return View(viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            var viewModel = new HardwareProfileViewModel();

            return View(viewModel);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Edit(Guid id, HardwareProfileViewModel viewModel)
    {
        try
        {
            // The route id is written into the view model before conversion, so the profile edited
            // is the one in the URL and not any Id posted in the form.
            viewModel.Id = id;
            var profilTuerControllerModel = viewModel.WriteModel<HardwareProfileViewModel, ProfilTuerControllerModel>(HttpContext);

            _ProfilTuerControllerService.Edit(profilTuerControllerModel);
            
            return RedirectToAction("Index");
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            return View(viewModel);
        }
    }

    public IActionResult Delete(Guid id)
    {
        try
        {
            var profilTuerControllerModel = _ProfilTuerControllerService.Get(id);

            var viewModel = HardwareProfileViewModel.Create(profilTuerControllerModel);

            // The confirmation page shows how many Geraete records and Eingang entries belong to
            // this profile, counted by enumerating both service results.
            viewModel.AnzahlGeraete = _GeraeteService.GetAll(id).Count();
            viewModel.AnzahlEingaenge = _EingangService.GetAllForProfilTuerController(id, false).Count();
            
            return View(viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            var viewModel = new HardwareProfileViewModel();
            
            return View(viewModel);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Delete(Guid id, HardwareProfileViewModel viewModel)
    {
        try
        {
            // Deletion uses the route id; the posted view model is only used to re-render the page
            // on error.
            _ProfilTuerControllerService.Delete(id);
            
            return RedirectToAction("Index");
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);
            
            return View(viewModel);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Restart(HardwareProfileUebersichtViewModel vm, bool? requestFromPanel = false)
    {
        try
        {
            // Falls back to the standard profile when no profile was selected. For example, an
            // empty or whitespace SelectedProfilTuerControllerId restarts the standard profile,
            // while a non-Guid string makes Guid.Parse throw FormatException, which the generic
            // catch logs.
            var standardProfileId = string.IsNullOrWhiteSpace(vm?.SelectedProfilTuerControllerId)
                ? _ProfilTuerControllerService.GetStandardProfil().Id
                : Guid.Parse(vm.SelectedProfilTuerControllerId);

            _logger.LORVENIAWarn("HardwareService.Restart ProfileId '{0}'...", standardProfileId.ToString());

            _HardwareService.Restart(standardProfileId);

            // Only a request that did not come from the panel renders the overview here; a panel
            // request that succeeds falls through to the redirect to HomeTuercontroller's Index.
            if (requestFromPanel.GetValueOrDefault(false) == false)
            {
                var viewModel = CreateUebersichtViewModel(standardProfileId);

                return View("Index", viewModel);
            }
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);
        }
        catch (Exception e)
        {
            // Any other exception is logged as fatal and swallowed, so the action still ends in
            // one of the redirects below.
            _logger.Fatal("", e);
        }

        if (requestFromPanel.GetValueOrDefault(false))
            return RedirectToAction("Index", "HomeTuercontroller");
        else
            return RedirectToAction("Index");
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Start(HardwareProfileUebersichtViewModel vm)
    {
        try
        {
            // Guid.Parse throws for a null or malformed id; that is not a BusinessLayerException,
            // so the generic catch logs it and the action redirects to Index.
            var profilId = Guid.Parse(vm.SelectedProfilTuerControllerId);

            _logger.LORVENIAInfo("Türcontroller.Start ...");

            _HardwareService.Start(profilId);

            var profilModel = _ProfilTuerControllerService.Get(profilId);
            
            var viewModel = CreateUebersichtViewModel(profilId);

            return View("Index", viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);
        }
        catch (Exception e)
        {
            _logger.Fatal("Start.", e);
        }

        return RedirectToAction("Index");
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Stop(HardwareProfileUebersichtViewModel vm)
    {
        try
        {
            _logger.LORVENIAWarn("Türcontroller.Stop ...");

            // Stop takes no profile; the id is parsed only to keep the selection in the overview,
            // and a missing or invalid value yields null instead of throwing.
            Guid? profilId = Guid.TryParse(vm?.SelectedProfilTuerControllerId, out var parsedProfilId) ? parsedProfilId : null;

            _HardwareService.Stop();

            var viewModel = CreateUebersichtViewModel(profilId);

            return View("Index", viewModel);
        }
        catch (BusinessLayerException e)
        {
            // Stop has no generic catch, so only a BusinessLayerException ends in this redirect.
            ModelState.AddModelError("", e.Message);

            return RedirectToAction("Index");
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult MontageModus(HardwareProfileUebersichtViewModel vm)
    {
        try
        {
            // Same parsing rule as Start: an invalid id reaches the generic catch and ends in a
            // redirect to Index.
            var profilId = Guid.Parse(vm.SelectedProfilTuerControllerId);

            _logger.LORVENIAInfo("Türcontroller.EnableMontageModus ...");

            _HardwareService.EnableMontageModus(profilId);

            var profil = _ProfilTuerControllerService.Get(profilId);

            var viewModel = CreateUebersichtViewModel(profilId);

            return View("Index", viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);
        }
        catch (Exception e)
        {
            _logger.Fatal("EnableMontageModus.", e);
        }
        
        return RedirectToAction("Index");
    }

    /// <summary>
    /// Builds the overview model from the current service state; every action that renders Index
    /// calls it, so each render queries the services again.
    /// </summary>
    private HardwareProfileUebersichtViewModel CreateUebersichtViewModel(Guid? selectedProfilTuerControllerId)
    {
        var profilTuerControllerModels = _ProfilTuerControllerService.GetAll();

        ProfilTuerControllerModel? deaultProfilTuerControllerModel = null;

        var standardProfile = _ProfilTuerControllerService.GetStandardProfil();
        
        // When GetStandardProfil returns null, the default profile stays null; otherwise its full
        // model is loaded again through Get by its Id.
        if (standardProfile != null)
        {
            deaultProfilTuerControllerModel = _ProfilTuerControllerService.Get(standardProfile.Id);
        }
        
        var runningProfil = _HardwareService.GetRunningProfilTuerControllerModel();

        // The running flag comes from whether a running profile model was returned, not from a
        // separate query.
        var profilTuerControllerIsRunning = runningProfil != null;

        var startInfo = _HardwareService.GetTuerControllerServiceStartInfo();
        var montageModusAktivBis = _HardwareService.GetMontageModusAktivBisInfo();

        var restartHardwareServiceRequired = _RestartRequiredService.IsRestartHardwareServiceRequired;

        // Same AuthPrincipal cast as in Index of the device controller; a principal of any other
        // type throws InvalidCastException.
        var userIsAdmin = ((AuthPrincipal)HttpContext.User).IsInRole(LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRole.Administrator);

        return HardwareProfileUebersichtViewModel.Create(profilTuerControllerModels, selectedProfilTuerControllerId,
            deaultProfilTuerControllerModel, runningProfil, profilTuerControllerIsRunning, startInfo,
            montageModusAktivBis, restartHardwareServiceRequired, userIsAdmin);
    }
}
