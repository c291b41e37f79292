/*
 * Serves MVC pages that list, add, edit and delete Geraete records belonging to a
 * ProfilTuerController profile, plus a hardware scan result page and a JSON lookup of one Geraete
 * definition. The constructor resolves all services from the Unity container returned by
 * UnityConfigWebApp, and every action calls them directly. Each page action catches
 * BusinessLayerException, puts its message into ModelState, and then either re-renders the form
 * with a rebuilt view model or redirects to Index. Successful posts redirect to Index with
 * selectedProfileTuerControllerId set, so the list reopens on the profile the record belongs to.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Exceptions;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class HardwareGeraeteController : Controller
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly()!, GlobalConst.LoggerNameWebApp);

    private IGeraeteService _GeraeteService;
    private IProfilTuerControllerService _ProfilTuerControllerService;
    /// <summary>
    /// Static, so one reference is shared by all instances and replaced each time a controller is
    /// constructed; the other services are held per instance.
    /// </summary>
    private static IGeraeteDefinitionService _GeraeteDefinitionsService;
    private IHardwareService _HardwareService;
    private IHardwareDefinitionService _HardwareDefinitionService;

    /// <summary>
    /// Each service is resolved from the configured container; a null resolution throws
    /// ArgumentNullException, so the controller cannot be created unless all five services resolve.
    /// </summary>
    public HardwareGeraeteController()
    {
        var profilTuerControllerService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IProfilTuerControllerService>();
        _ProfilTuerControllerService = profilTuerControllerService ?? throw new ArgumentNullException(nameof(profilTuerControllerService));

        var geraeteService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IGeraeteService>();
        _GeraeteService = geraeteService ?? throw new ArgumentNullException(nameof(geraeteService));

        var geraeteDefinitionService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IGeraeteDefinitionService>();
        _GeraeteDefinitionsService = geraeteDefinitionService ?? throw new ArgumentNullException(nameof(geraeteDefinitionService));

        var hardwareService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHardwareService>();
        _HardwareService = hardwareService ?? throw new ArgumentNullException(nameof(hardwareService));

        var hardwareDefinitionService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHardwareDefinitionService>();
        _HardwareDefinitionService = hardwareDefinitionService ?? throw new ArgumentNullException(nameof(hardwareDefinitionService));
    }

    /// <summary>
    /// Picks the profile to show in this order: the query value, else the running profile, else the
    /// standard profile. For example, with no query value and nothing running, the standard
    /// profile's Id is used.
    /// </summary>
    public IActionResult Index(Guid? selectedProfileTuerControllerId)
    {
        try
        {
            var profilTuerControllerModels = _ProfilTuerControllerService.GetAll();

            if (selectedProfileTuerControllerId == null)
            {
                var runningProfil = _HardwareService.GetRunningProfilTuerControllerModel();

                selectedProfileTuerControllerId = runningProfil != null
                    ? runningProfil.Id
                    : _ProfilTuerControllerService.GetStandardProfil().Id;
            }

            // The cast requires the request principal to be an AuthPrincipal; any other principal
            // type throws InvalidCastException, which the catch below does not handle.
            var isUserAdmin = ((AuthPrincipal)HttpContext.User).IsInRole(LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRole.Administrator);

            var viewModel = HardwareGeraeteUebersichtViewModel.Create(_GeraeteService.GetAll(selectedProfileTuerControllerId.Value), selectedProfileTuerControllerId.Value, profilTuerControllerModels, isUserAdmin);

            return View(viewModel);
        }
        catch (BusinessLayerException e)
        {
            // On a business error the page still renders, with an empty view model and the message
            // in ModelState.
            var viewModel = HardwareGeraeteUebersichtViewModel.Create();

            ModelState.AddModelError("", e.Message);

            return View(viewModel);
        }
    }

    /// <summary>
    /// Renders the list as a partial view for the given profile id; on error the partial gets an
    /// empty list model plus the message.
    /// </summary>
    public IActionResult IndexGrid(Guid id)
    {
        try
        {
            var vm = HardwareGeraeteListViewModel.Create(_GeraeteService.GetAll(id));

            return PartialView(vm);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            var vm = HardwareGeraeteListViewModel.Create();

            return PartialView(vm);
        }
    }

    /// <summary>
    /// Prepares an empty form bound to profilId, with all Geraete definitions passed into the view
    /// model.
    /// </summary>
    public IActionResult Create(Guid profilId)
    {
        try
        {
            var geraeteDefinitions = _GeraeteDefinitionsService.GetAll();

            var viewModel = HardwareGeraeteViewModel.Create(profilId, geraeteDefinitions);

            return View(viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            return RedirectToAction("Index");
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Create(Guid profilId, HardwareGeraeteViewModel addViewModel)
    {
        // The profilId from the route or query overrides whatever RefIdProfilTuerController the
        // form posted, so the new record is tied to that profile.
        addViewModel.RefIdProfilTuerController = profilId;

        // Conversion runs before the try block, so an exception from WriteModel is not turned into
        // a ModelState message.
        var geraeteModel = addViewModel.WriteModel<HardwareGeraeteViewModel, GeraeteModel>(HttpContext);

        try
        {
            var newModel = _GeraeteService.Add(geraeteModel);

            return RedirectToAction("Index", new {selectedProfileTuerControllerId = newModel.RefIdProfilTuerController});
        }
        catch (BusinessLayerException e)
        {
            // The definitions are fetched again because the failed post rebuilds the view model
            // from the converted model, and the view needs the definition list just as on the
            // first render.
            var geraeteDefinitions = _GeraeteDefinitionsService.GetAll();

            addViewModel = HardwareGeraeteViewModel.CreateFromModel(geraeteModel, geraeteDefinitions);

            ModelState.AddModelError("", e.Message);

            return View(addViewModel);
        }
    }
    
    public IActionResult Delete(Guid id)
    {
        try
        {
            var geraeteModel = _GeraeteService.Get(id);

            var geraeteDefinitions = _GeraeteDefinitionsService.GetAll();

            var viewModel = HardwareGeraeteViewModel.CreateFromModel(geraeteModel, geraeteDefinitions);

            return View(viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            return RedirectToAction("Index");
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Delete(HardwareGeraeteViewModel viewModel)
    {
        try
        {
            // Only Id and RefIdProfilTuerController of the posted model are used; the redirect
            // reopens the list on that profile.
            _GeraeteService.Delete(viewModel.Id);

            return RedirectToAction("Index", new { selectedProfileTuerControllerId = viewModel.RefIdProfilTuerController});
        }
        catch (BusinessLayerException e)
        {
            // The record is read again from the service, so the confirmation page shows stored
            // values rather than the posted ones.
            var geraeteModel = _GeraeteService.Get(viewModel.Id);

            var geraeteDefinitions = _GeraeteDefinitionsService.GetAll();

            viewModel = HardwareGeraeteViewModel.CreateFromModel(geraeteModel, geraeteDefinitions);

            ModelState.AddModelError("", e.Message);

            return View(viewModel);
        }
    }

    public IActionResult Edit(Guid id)
    {
        try
        {
            var geraeteModel = _GeraeteService.Get(id);

            var geraeteDefinitions = _GeraeteDefinitionsService.GetAll();

            var viewModel = HardwareGeraeteViewModel.CreateFromModel(geraeteModel, geraeteDefinitions);

            return View(viewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            return RedirectToAction("Index");
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Edit(HardwareGeraeteViewModel viewModel)
    {
        // As in Create, conversion happens outside the try; the redirect uses the profile of the
        // model returned by Edit.
        var geraeteModel = viewModel.WriteModel<HardwareGeraeteViewModel, GeraeteModel>(HttpContext);

        try
        {
            var newModel = _GeraeteService.Edit(geraeteModel);

            return RedirectToAction("Index", new { selectedProfileTuerControllerId = newModel.RefIdProfilTuerController });
        }
        catch (BusinessLayerException e)
        {
            var geraeteDefinitions = _GeraeteDefinitionsService.GetAll();

            viewModel = HardwareGeraeteViewModel.CreateFromModel(geraeteModel, geraeteDefinitions);

            ModelState.AddModelError("", e.Message);

            return View(viewModel);
        }
    }

    /// <summary>
    /// Runs a hardware scan and pairs its results with all hardware definitions; profilId is passed
    /// through to the view model unchanged.
    /// </summary>
    public IActionResult ScanResult(Guid profilId)
    {
        try
        {
            var scanResultModels = _HardwareService.HardwareScan();

            var hardwareDefinitionModels = _HardwareDefinitionService.GetAll();

            var hwScanViewModel = HardwareGeraeteScanResultUebersichtViewModel.Create(profilId, scanResultModels, hardwareDefinitionModels);

            return View(hwScanViewModel);
        }
        catch (BusinessLayerException e)
        {
            ModelState.AddModelError("", e.Message);

            return RedirectToAction("Index");
        }
    }

    /// <summary>
    /// Returns the definition serialized as JSON; there is no catch here, so a
    /// BusinessLayerException propagates to the framework.
    /// </summary>
    public JsonResult GetGeraeteDefinition(Guid refIdGeraeteDefinition)
    {
        var geraeteDefinition = _GeraeteDefinitionsService.Get(refIdGeraeteDefinition);
        return Json(geraeteDefinition);
    }
}
