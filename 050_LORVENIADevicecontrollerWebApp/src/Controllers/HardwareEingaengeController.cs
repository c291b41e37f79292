/*
 * Serves the pages for listing, adding, editing and deleting the hardware inputs (Eingang records)
 * of a door-controller profile, plus partial views that refresh the input grid, the device
 * dropdowns and the parameter grid. Each action pulls data from the services held in fields,
 * builds a view model through the static Create or CreateFromModel factories, and returns a full
 * or partial view. Write rights are decided on each request by whether the current AuthPrincipal
 * is in the Admin role. That flag shapes dropdown contents, whether an edit touches only
 * parameters, and whether deletion is allowed. Each action catches only BusinessLayerException,
 * puts its message into ModelState and falls back to an empty model, a rebuilt form or a redirect
 * to Index. The successful POST actions redirect to Index with the profile id as
 * selectedProfileTuerControllerId, so the list reopens on the same profile.
 */
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TC;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Linq;
using System.Reflection;
using Unity;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Base.Service.Globals;
using Microsoft.AspNetCore.Http;
using LORVENIA.Devicecontroller.WebApp.Views.HardwareEingaenge;
using System.Web;
using Microsoft.AspNetCore.Routing;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    /// <summary>
    /// MVC controller with no route or authorization attributes of its own; its GET actions render
    /// forms, and the POST actions with the same names take the submitted view models back.
    /// </summary>
    public class HardwareEingaengeController : Controller
    {
        /// <summary>
        /// Static, so one logger is created per type, taken from the entry assembly's log4net
        /// repository under the web app's logger name.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
        private IEingangService _EingangService;
        private IEingangDefinitionService _EingangDefinitionService;
        private IBerechtigungService _BerechtigungService;
        private IGeraeteService _GeraeteService;
        private IProfilTuerControllerService _ProfilTuerControllerService;
        private ITCSystemInfoService _SystemInfoService;
        private IHardwareService _HardwareService;
        private IEingangParameterService _EingangParameterService;

        /// <summary>
        /// Each service is resolved from the container returned by
        /// UnityConfigWebApp.GetConfiguredContainer, not injected by ASP.NET Core. A null
        /// resolution throws ArgumentNullException, so a constructed controller holds a non-null
        /// reference in every service field.
        /// </summary>
        public HardwareEingaengeController()
        {
            var eingangService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEingangService>();
            _EingangService = eingangService ?? throw new ArgumentNullException(nameof(eingangService));

            var eingangDefinitionService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEingangDefinitionService>();
            _EingangDefinitionService = eingangDefinitionService ?? throw new ArgumentNullException(nameof(eingangDefinitionService));

            var berechtigungService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IBerechtigungService>();
            _BerechtigungService = berechtigungService ?? throw new ArgumentNullException(nameof(berechtigungService));

            var geraeteService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IGeraeteService>();
            _GeraeteService = geraeteService ?? throw new ArgumentNullException(nameof(geraeteService));

            var profilTuerControllerService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IProfilTuerControllerService>();
            _ProfilTuerControllerService = profilTuerControllerService ?? throw new ArgumentNullException(nameof(profilTuerControllerService));

            var systemInfoService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ITCSystemInfoService>();
            _SystemInfoService = systemInfoService ?? throw new ArgumentNullException(nameof(systemInfoService));

            var hardwareService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHardwareService>();
            _HardwareService = hardwareService ?? throw new ArgumentNullException(nameof(hardwareService));

            var eingangParameterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEingangParameterService>();
            _EingangParameterService = eingangParameterService ?? throw new ArgumentNullException(nameof(eingangParameterService));
        }

        // GET: HardwareEingaenge
        public IActionResult Index(Guid? selectedProfileTuerControllerId)
        {
            try
            {
                // The cast assumes the request principal is an AuthPrincipal; any other principal
                // type makes it throw InvalidCastException, which the catch below does not handle.
                var isWriteRights = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin);

                // All profiles are loaded so the overview can offer a profile selector next to the
                // list.
                var profile = _ProfilTuerControllerService.GetAll();

                // Wurde noch kein Profil selektiert?
                if (!selectedProfileTuerControllerId.HasValue)
                {
                    // Default = Laufendes Profil
                    var profil = _HardwareService.GetRunningProfilTuerControllerModel();

                    // Fallback order when no id is passed: the running profile first, then the
                    // standard profile. A call without an id and with no running profile therefore
                    // shows the standard profile.
                    if (profil != null)
                    {
                        selectedProfileTuerControllerId = profil.Id;
                    }
                    else
                    {
                        // Keins existiert, dann Default = 'Standardprofil'
                        selectedProfileTuerControllerId = _ProfilTuerControllerService.GetStandardProfil().Id;
                    }
                }


                // The second argument is completeEingangModelWithDetails, as the named call in
                // IndexGrid shows, so the inputs come back with their details filled in.
                var eingaenge = _EingangService.GetAllForProfilTuerController(selectedProfileTuerControllerId.Value, true);

                var globalEingaenge = _BerechtigungService.GetAllGlobalEingaenge();

                var geraete = _GeraeteService.GetAll(selectedProfileTuerControllerId.Value);

                // The chosen profile id goes into the view model as well, so the view can mark
                // that profile as selected in the profile list.
                var hardwareEingaengeUebersichtViewModel = HardwareEingaengeUebersichtViewModel.Create(eingaenge, selectedProfileTuerControllerId.Value, profile, isWriteRights, globalEingaenge, geraete);

                return View(hardwareEingaengeUebersichtViewModel);
            }
            catch (BusinessLayerException ex)
            {
                // In case of exception, return an empty view model and display error message.
                ModelState.AddModelError(string.Empty, ex.Message);

                // The parameterless factory gives the view an empty model, so the page still
                // renders and shows only the model-state error.
                var emptyModel = HardwareEingaengeUebersichtViewModel.Create();

                return View(emptyModel);
            }
        }

        /// <summary>
        /// Returns the partial view for the table 'Hardware Eingänge'.
        /// </summary>
        public IActionResult IndexGrid(Guid id)
        {
            try
            {
                var isWriteRights = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin);

                // Loads the same data as Index, minus the profile list. The id here is a profile
                // id, not an input id, and no fallback is applied when it is Guid.Empty.
                var eingaenge = _EingangService.GetAllForProfilTuerController(idProfilTuerControllerModel: id, completeEingangModelWithDetails: true);

                var globalEingaenge = _BerechtigungService.GetAllGlobalEingaenge();

                var geraete = _GeraeteService.GetAll(id);

                var viewModel = HardwareEingaengeListViewModel.Create(eingaenge, isWriteRights, geraete, globalEingaenge);

                return PartialView(viewModel);
            }
            catch (BusinessLayerException ex)
            {
                // In case of exception, return an empty view model and display error message.
                ModelState.AddModelError(string.Empty, ex.Message);

                var emptyModel = HardwareEingaengeListViewModel.Create();

                return PartialView(emptyModel);
            }
        }

        /// <summary>
        /// Builds the reader and IO device dropdowns for one input definition within one profile.
        /// The definition decides which lists are limited to unused devices.
        /// </summary>
        public IActionResult GeraeteDropDownList(Guid refIdEingangDefinition, Guid profilId)
        {
            try
            {
                var viewModel = HardwareEingaengeViewModel.Create();

                var isWriteRights = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin);

                var eingangDefinition = _EingangDefinitionService.Get(refIdEingangDefinition);

                GeraeteModel[] geraeteIO;

                // IO Z-Leser will be used for modul 'Automat'. => Only unused devices are in list
                if (eingangDefinition.Nr == EnumEingangDefinition.IoZLeserIoNutzer)
                {
                    // Cases traced through the two branches: for IoZLeserIoNutzer, the IO list
                    // holds only unused IO devices and the reader list holds all readers. For
                    // IoZLeserLeserNutzer, both lists hold all devices. For any other definition,
                    // the IO list holds all devices and the reader list holds only unused readers.
                    geraeteIO = _GeraeteService.GetAllUngenutzteGeraeteIo(profilId, refIdEingangDefinition);
                }
                else
                {
                    geraeteIO = _GeraeteService.GetAllGeraeteIo(profilId, refIdEingangDefinition);
                }

                // IO + IO Z-Leser in 'Automat' werden mit demselben Device betieben.
                GeraeteModel[] geraeteLeser;
                if (eingangDefinition.Nr == EnumEingangDefinition.IoZLeserIoNutzer ||
                    eingangDefinition.Nr == EnumEingangDefinition.IoZLeserLeserNutzer)
                {
                    geraeteLeser = _GeraeteService.GetAllGeraeteLeser(profilId, refIdEingangDefinition);
                }
                else
                {
                    geraeteLeser = _GeraeteService.GetAllUngenutzteGeraeteLeser(profilId, refIdEingangDefinition);
                }

                // The reader items are built first, and the write-rights filter is applied to each
                // list right after it is built.
                viewModel.GeraetLeserDropDownItems = CreateDropDownItems.GetGeraetDropDownItems(geraeteLeser);

                // Not WriteRights => Remove empty entry
                if (!isWriteRights)
                {
                    // Where is deferred, so the filter runs when the view enumerates the items. It
                    // compares strings, so only an item whose Value equals Guid.Empty.ToString()
                    // exactly is dropped.
                    viewModel.GeraetLeserDropDownItems = viewModel.GeraetLeserDropDownItems.Where(x => x.Value != Guid.Empty.ToString());
                }

                viewModel.GeraetIODropDownItems = CreateDropDownItems.GetGeraetDropDownItems(geraeteIO);

                // Not WriteRights => Remove empty entry
                if (!isWriteRights)
                {
                    viewModel.GeraetIODropDownItems = viewModel.GeraetIODropDownItems.Where(x => x.Value != Guid.Empty.ToString());
                }

                return PartialView(viewModel);
            }
            catch (BusinessLayerException ex)
            {
                // In case of exception, return an empty view model and display error message.
                ModelState.AddModelError(string.Empty, ex.Message);

                var emptyModel = HardwareEingaengeViewModel.Create();

                return PartialView(emptyModel);
            }
        }

        /// <summary>
        /// Returns the parameter grid for one input definition. It passes all definitions along
        /// with that definition's parameters and does not check write rights.
        /// </summary>
        public IActionResult EingangParameterIndexGrid(Guid refIdEingangDefinition)
        {
            try
            {
                var eingangParameters = _EingangParameterService.GetAllForEingangDefinition(refIdEingangDefinition);

                var eingangDefinitions = _EingangDefinitionService.GetAll();

                var viewModel = HardwareEingaengeViewModel.Create(eingangDefinitions, eingangParameters, refIdEingangDefinition);

                return PartialView(viewModel);
            }
            catch (BusinessLayerException ex)
            {
                ModelState.AddModelError(string.Empty, ex.Message);

                var emptyModel = HardwareEingaengeViewModel.Create();

                return PartialView(emptyModel);
            }
        }

        /// <summary>
        /// Prepares the add form for a profile. If the input limit is already reached, it shows the
        /// overview with an error instead.
        /// </summary>
        public IActionResult Create(Guid profilId)
        {
            try
            {
                var isWriteRights = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin);

                var eingaenge = _EingangService.GetAllForProfilTuerController(profilId, true);

                var globalEingaenge = _BerechtigungService.GetAllGlobalEingaenge();

                var tcTypConstraint = _SystemInfoService.GetTCTypConstraint();

                // Prevent create, if max number of Eingangs has been reached. (Can happen that Javascript has been manipulated.)
                if (eingaenge.Length >= tcTypConstraint.MaxAnzahlEingaenge)
                {
                    var profile = _ProfilTuerControllerService.GetAll();

                    var geraete = _GeraeteService.GetAll(profilId);

                    var hardwareEingaengeUebersichtViewModel = HardwareEingaengeUebersichtViewModel.Create(eingaenge, profilId, profile, isWriteRights, globalEingaenge, geraete);

                    ModelState.AddModelError(string.Empty, WebAppText.HardwareEingaengeController_ErrorMsg_MaxAnzahlEingaengeErreicht);

                    // The view name must be given explicitly, because the action name is Create.
                    // The response is the Index page with status 200, not a redirect.
                    return View("Index", hardwareEingaengeUebersichtViewModel);
                }

                // eingangDefinitions can't be empty. At least one element must be present in it.
                var eingangDefinitions = _EingangDefinitionService.GetAll();

                // refIdEingangDefinition = Guid of 'kein Kontakt'. Note: List is always given sorted.
                var refIdEingangDefinition = eingangDefinitions.FirstOrDefault().Id;

                // The reader list holds only unused readers and the IO list holds all IO devices,
                // the same split GeraeteDropDownList uses for definitions other than the two
                // IoZLeser ones. If GetAll had returned an empty array, FirstOrDefault would give
                // null and the .Id access above would throw NullReferenceException, which is not a
                // BusinessLayerException.
                var geraeteLeser = _GeraeteService.GetAllUngenutzteGeraeteLeser(profilId, refIdEingangDefinition);

                var geraeteIO = _GeraeteService.GetAllGeraeteIo(profilId, refIdEingangDefinition);

                // The parameters match the preselected first definition, so the form opens with
                // its parameter section already filled.
                var eingangParameters = _EingangParameterService.GetAllForEingangDefinition(refIdEingangDefinition);

                var viewModel = HardwareEingaengeViewModel.Create(profilId, eingaenge, refIdEingangDefinition, eingangDefinitions, eingangParameters, geraeteLeser, geraeteIO, globalEingaenge, isWriteRights);

                return View(viewModel);
            }
            catch (BusinessLayerException ex)
            {
                // In case of exception, display error message.
                ModelState.AddModelError(string.Empty, ex.Message);

                // The redirect carries no profile id, so Index falls back to the running or
                // standard profile.
                return RedirectToAction("Index");
            }
        }

        /// <summary>
        /// Requires a valid antiforgery token. It does not check the Admin role before adding.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public IActionResult Create(Guid profilId, HardwareEingaengeViewModel addViewModel)
        {
            // RefIdProfilTuerController was disabled and is not part of the form.
            // Set manually.
            addViewModel.RefIdProfilTuerController = profilId;

            // Mapping runs outside the try, so an exception from WriteModel is not caught by the
            // handler below.
            var eingang = addViewModel.WriteModel<HardwareEingaengeViewModel, EingangModel>(HttpContext);

            try
            {
                // The profile id used for the redirect comes from the model returned by Add, not
                // from the posted form.
                var model = _EingangService.Add(eingang);

                return RedirectToAction("Index", new RouteValueDictionary(new { selectedProfileTuerControllerId = model.RefIdProfilTuerController }));
            }
            catch (BusinessLayerException ex)
            {
                // In case of exception, display error message and reload page.
                var isWriteRights = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin);

                var eingangDefinitions = _EingangDefinitionService.GetAll();

                // Unlike the GET action, inputs are loaded without details (false) when the form
                // is rebuilt.
                var eingaenge = _EingangService.GetAllForProfilTuerController(profilId, false);

                // The device lists are rebuilt for the definition that was posted, so the user
                // sees the same choices they submitted against.
                var geraeteLeser = _GeraeteService.GetAllUngenutzteGeraeteLeser(profilId, eingang.RefIdEingangDefinition);

                var geraeteIO = _GeraeteService.GetAllGeraeteIo(profilId, eingang.RefIdEingangDefinition);

                var globalEingaenge = _BerechtigungService.GetAllGlobalEingaenge();

                // Rebuilding from the mapped model keeps the user's entries on the redisplayed
                // form, and the error is added after the model is rebuilt.
                addViewModel = HardwareEingaengeViewModel.CreateFromModel(eingang, eingaenge, eingangDefinitions, geraeteLeser, geraeteIO, globalEingaenge, isWriteRights);

                ModelState.AddModelError(string.Empty, ex.Message);

                return View(addViewModel);
            }
        }

        // GET: HardwareEingaenge/Edit/5
        public IActionResult Edit(Guid id)
        {
            try
            {
                var isWriteRights = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin);

                // Get is expected to return the input; a null result would make the next line
                // throw NullReferenceException rather than a BusinessLayerException.
                var eingang = _EingangService.Get(id); // Bearbeitender Eingang

                var eingaenge = _EingangService.GetAllForProfilTuerController(eingang.RefIdProfilTuerController, true); // alle vorhandenen Eingänge

                // Wrapping the definition in a one-element array limits the type dropdown to the
                // input's current definition.
                var eingangDefinitions = new[] { _EingangDefinitionService.Get(eingang.RefIdEingangDefinition) }; // Soll-Typ (kann sich später noch ändern)

                var geraet = _GeraeteService.Get(eingang.RefIdGeraet_Leser);

                // The device lookups return null for an id with no device, in which case an empty
                // array is passed, so the view shows no device for that slot.
                var geraeteLeser = geraet != null ? new[] { geraet } : new GeraeteModel[0];

                geraet = _GeraeteService.Get(eingang.RefIdGeraet_IO);

                var geraeteIO = geraet != null ? new[] { geraet } : new GeraeteModel[0];

                var listGlobalEingaenge = _BerechtigungService.GetAllGlobalEingaenge();

                var viewModel = HardwareEingaengeViewModel.CreateFromModel(eingang, eingaenge, eingangDefinitions, geraeteLeser, geraeteIO, listGlobalEingaenge, isWriteRights);

                // The flag is computed from the stored input, so the view can warn before saving.
                viewModel.WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues = _EingangService.WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues(eingang);

                return View(viewModel);
            }
            catch (BusinessLayerException ex)
            {
                // In case of exception, return an empty view model and display error message.
                var emptyModel = HardwareEingaengeViewModel.Create();

                ModelState.AddModelError(string.Empty, ex.Message);

                return View(emptyModel);
            }
        }

        [ValidateAntiForgeryToken]
        [HttpPost]
        public IActionResult Edit(HardwareEingaengeViewModel viewModel)
        {
            // The posted view model is mapped before the try, so both the save and the error path
            // work with the same EingangModel.
            var eingang = viewModel.WriteModel<HardwareEingaengeViewModel, EingangModel>(HttpContext);

            var isWriteRights = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin);

            try
            {
                // Users without Admin may still post. With parameterOnly set, the service is asked
                // to apply only the parameter values of the input.
                _EingangService.Edit(eingang, parameterOnly: !isWriteRights);

                return RedirectToAction(actionName: "Index", routeValues: new RouteValueDictionary(new { selectedProfileTuerControllerId = eingang.RefIdProfilTuerController }));
            }
            catch (BusinessLayerException ex)
            {
                // The error path rebuilds the same single-entry lists as the GET action, but from
                // the posted model and with inputs loaded without details.
                var eingangDefinition = new[] { _EingangDefinitionService.Get(eingang.RefIdEingangDefinition) };

                var listGlobalEingaenge = _BerechtigungService.GetAllGlobalEingaenge();

                var eingaenge = _EingangService.GetAllForProfilTuerController(eingang.RefIdProfilTuerController, false);

                var geraet = _GeraeteService.Get(eingang.RefIdGeraet_Leser);

                var geraeteLeser = geraet != null ? new[] { geraet } : new GeraeteModel[0];

                geraet = _GeraeteService.Get(eingang.RefIdGeraet_IO);

                var geraeteIO = geraet != null ? new[] { geraet } : new GeraeteModel[0];

                viewModel = HardwareEingaengeViewModel.CreateFromModel(eingang, eingaenge, eingangDefinition, geraeteLeser, geraeteIO, listGlobalEingaenge, isWriteRights);

                // Recomputed from the posted values, so the warning matches what the user tried to
                // save.
                viewModel.WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues = _EingangService.WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues(eingang);

                ModelState.AddModelError(string.Empty, ex.Message);

                return View(viewModel);
            }
        }

        // GET: HardwareEingaenge/Delete/5
        public IActionResult Delete(Guid id)
        {
            // Renders a read-only confirmation page for one input, using the same lookups as Edit.
            try
            {
                var isWriteRights = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin);

                // This empty model is replaced by CreateFromModel below; it is only what the
                // variable holds until the data loads.
                var viewModel = HardwareEingaengeViewModel.Create();

                var listGlobalEingaenge = _BerechtigungService.GetAllGlobalEingaenge();

                var eingang = _EingangService.Get(id);

                var eingaenge = _EingangService.GetAllForProfilTuerController(eingang.RefIdProfilTuerController, true); // alle vorhandenen Eingänge

                var eingangDefinitions = new[] { _EingangDefinitionService.Get(eingang.RefIdEingangDefinition) }; // Soll-Typ (kann sich später noch ändern)

                var geraet = _GeraeteService.Get(eingang.RefIdGeraet_Leser);

                var geraeteLeser = geraet != null ? new[] { geraet } : new GeraeteModel[0];

                geraet = _GeraeteService.Get(eingang.RefIdGeraet_IO);

                var geraeteIO = geraet != null ? new[] { geraet } : new GeraeteModel[0];

                // The same single-entry definition and device arrays as in Edit limit the page to
                // the input's current values.
                viewModel = HardwareEingaengeViewModel.CreateFromModel(eingang, eingaenge, eingangDefinitions, geraeteLeser, geraeteIO, listGlobalEingaenge, isWriteRights);

                // Is Delete - Hardware Eingang Params are Read Only -> but not for view model
                viewModel.IsEingangParameterReadOnly = true;

                return View(viewModel);
            }
            catch (BusinessLayerException ex)
            {
                ModelState.AddModelError(string.Empty, ex.Message);

                // On failure, the error goes into ModelState and the action redirects to Index
                // with no profile id, so Index picks the running or standard profile.
                return RedirectToAction("Index");
            }
        }

        [ValidateAntiForgeryToken]
        [HttpPost]
        public IActionResult Delete(HardwareEingaengeViewModel viewModel)
        {
            // Unlike Create and Edit, deletion is refused outright for non-admins. They get HTTP
            // 403 before any service is called.
            if (!((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Admin))
            {
                return StatusCode(StatusCodes.Status403Forbidden);
            }

            try
            {
                // Only the Id from the posted view model is used for the delete.
                _EingangService.Delete(viewModel.Id);

                // The profile id for the redirect comes from the posted form, because the deleted
                // input can no longer be read back.
                return RedirectToAction("Index", new RouteValueDictionary(new { selectedProfileTuerControllerId = viewModel.RefIdProfilTuerController }));
            }
            catch (BusinessLayerException ex)
            {
                ModelState.AddModelError(string.Empty, ex.Message);

                // This failure path also redirects to Index without a profile id.
                return RedirectToAction("Index");
            }
        }
    }
}
