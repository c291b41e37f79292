/*
 * Serves the pages for listing, creating, editing and deleting the port actions of one input, plus
 * two actions that redraw only the "PortDetails" partial view when the user picks another port
 * action definition or device. The constructor resolves five services from the Unity container,
 * and every action reads from them through the same chain: input, then input port action
 * definition, then available devices for its port action definition, then that device's available
 * module port action definitions. Each POST maps the posted view model into an
 * EingangPortAktionModel and copies the nested PortDetails values by hand. A
 * BusinessLayerException is caught in every action and turned into a model error, followed by
 * either a re-rendered view or a redirect to Index for the same input.
 */
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Linq;

using Unity;
using Unity.Lifetime;
using Unity.Injection;
using System.Runtime.CompilerServices;
using RENBETIX.Core.BusinessLayer;
using Unity.Resolution;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class HardwareEingangPortAktionenController : Controller
    {

        /// <summary>
        /// Each service field is assigned only in the constructor, and the null checks there mean a
        /// constructed controller has all five set.
        /// </summary>
        private IEingangService _EingangService;
        private IGeraeteService _GeraeteService;
        private IEingangDefinitionService _EingangDefinitionService;
        private IEingangPortAktionService _EingangPortAktionService;
        private IModulPortAktionDefinitionService _ModulPortAktionDefinitionService;

        /// <summary>
        /// Resolves every service from the container returned by
        /// UnityConfigWebApp.GetConfiguredContainer(); a null result becomes an
        /// ArgumentNullException named after the local variable, so construction fails rather than
        /// leaving a field null.
        /// </summary>
        public HardwareEingangPortAktionenController()
        {
            // Initialisierung mit Unity aus der Konfiguration heraus.
            var eingangService = Unity.UnityContainerExtensions.Resolve<IEingangService>(UnityConfigWebApp.GetConfiguredContainer());
            _EingangService = eingangService ?? throw new ArgumentNullException("eingangService");
            var eingangDefinitionService = Unity.UnityContainerExtensions.Resolve<IEingangDefinitionService>(UnityConfigWebApp.GetConfiguredContainer());
            _EingangDefinitionService = eingangDefinitionService ?? throw new ArgumentNullException("eingangDefinitionService");
            var eingangPortAktionService = Unity.UnityContainerExtensions.Resolve<IEingangPortAktionService>(UnityConfigWebApp.GetConfiguredContainer());
            _EingangPortAktionService = eingangPortAktionService ?? throw new ArgumentNullException("eingangPortAktionService");
            var geraeteService = Unity.UnityContainerExtensions.Resolve<IGeraeteService>(UnityConfigWebApp.GetConfiguredContainer());
            _GeraeteService = geraeteService ?? throw new ArgumentNullException("geraeteService");
            var modulPortAktionDefinitionService = Unity.UnityContainerExtensions.Resolve<IModulPortAktionDefinitionService>(UnityConfigWebApp.GetConfiguredContainer());
            _ModulPortAktionDefinitionService = modulPortAktionDefinitionService ?? throw new ArgumentNullException("modulPortAktionDefinitionService");
        }

        /// <summary>
        /// Builds the overview for one input from five reads: the input, its definition, its
        /// existing port actions, the devices of its profile and the module port action definitions
        /// for its input definition. Only BusinessLayerException is caught, so any other exception
        /// leaves this method.
        /// </summary>
        public IActionResult Index(Guid idEingang)
        {
            try
            {
                var eingang = _EingangService.Get(idEingang);

                // The input definition is needed for its EingangPortaktionDefinitionen list, which
                // goes into the overview view model.
                var eingangDefinition = _EingangDefinitionService.Get(eingang.RefIdEingangDefinition);

                var eingangPortAktionen = _EingangPortAktionService.GetAllForEingang(eingang.Id);

                // Devices are read by the profile the input refers to, unfiltered, unlike Create
                // and Edit, which ask for the available devices only.
                var geraete = _GeraeteService.GetAll(eingang.RefIdProfilTuerController);

                var modulPortAktionDefinitionen = _ModulPortAktionDefinitionService.GetAllForEingangDefinition(eingang.RefIdEingangDefinition);

                var tmpVm = HardwareEingaengePortAktionUebersichtViewModel.Create(eingang, eingangPortAktionen, eingangDefinition.EingangPortaktionDefinitionen, modulPortAktionDefinitionen, geraete);

                return View(tmpVm);
            }
            catch (BusinessLayerException ex)
            {
                // The parameterless Create gives an empty overview, so the view still renders and
                // can show the error message.
                HardwareEingaengePortAktionUebersichtViewModel viewModel = HardwareEingaengePortAktionUebersichtViewModel.Create();
                ModelState.AddModelError("", ex.Message);

                return View(viewModel);
            }
        }

        /// <summary>
        /// Builds the create form with the first entry of each cascade level preselected. The
        /// locals start as Guid.Empty and empty arrays, so a level with no entries leaves its
        /// selection empty instead of failing.
        /// </summary>
        public IActionResult Create(Guid idEingang)
        {
            Guid gewaehlteEingangPortAktionDefinitionId = Guid.Empty;
            Guid geraeteId = Guid.Empty;
            Guid modulPortAktionDefinitionId = Guid.Empty;
            EingangPortAktionDefinition[] eingangPortAktionDefinitionen = Array.Empty<EingangPortAktionDefinition>();
            GeraeteModel[] geraete = Array.Empty<GeraeteModel>();
            ModulPortAktionDefinition[] geraetePortsVerfuegbare = Array.Empty<ModulPortAktionDefinition>();

            try
            {
                var eingang = _EingangService.Get(idEingang);

                // Only the input port action definitions still available for this input are
                // offered, as judged by the input service.
                eingangPortAktionDefinitionen = _EingangService.GetVerfuegbareEingangPortAktionDefinitionen(eingang);
                var gewaehlteEingangPortAktionDefinition = eingangPortAktionDefinitionen.FirstOrDefault();
                if (gewaehlteEingangPortAktionDefinition != null)
                {
                    gewaehlteEingangPortAktionDefinitionId = gewaehlteEingangPortAktionDefinition.Id;
                    // At this point modulPortAktionDefinitionId holds the port action definition
                    // referenced by the chosen input port action definition. It serves as the
                    // filter for devices and ports, and is replaced further down by the id of the
                    // first available module port action definition.
                    modulPortAktionDefinitionId = gewaehlteEingangPortAktionDefinition.RefIdPortAktionDefinition;
                }

                HardwareEingaengePortAktionViewModel viewModel = HardwareEingaengePortAktionViewModel.Create(eingang, eingangPortAktionDefinitionen, gewaehlteEingangPortAktionDefinitionId);

                // When no input port action definition was available, Guid.Empty is passed as the
                // filter here.
                geraete = _GeraeteService.GetVerfuegbareGeraete(eingang, modulPortAktionDefinitionId);

                GeraeteModel verfuegbaresGeraet = geraete.FirstOrDefault();
                if (verfuegbaresGeraet != null)
                {
                    geraeteId = verfuegbaresGeraet.Id;
                    // Ports are only asked for when a device exists; otherwise
                    // geraetePortsVerfuegbare stays the empty array from the top.
                    geraetePortsVerfuegbare = _ModulPortAktionDefinitionService.GetVerfuegbareModulPortAktionDefinitionen(verfuegbaresGeraet, modulPortAktionDefinitionId);
                }

                ModulPortAktionDefinition modulPortAktionDefinition = geraetePortsVerfuegbare.FirstOrDefault();
                // Example: the device offers ports A and B, so A's id is preselected; with no
                // device or no port the id becomes Guid.Empty.
                modulPortAktionDefinitionId = modulPortAktionDefinition is not null ? modulPortAktionDefinition.Id : Guid.Empty;

                // The last argument is the duration; this action passes -1, while the OnChange
                // actions pass through the value the user entered.
                viewModel.PortDetails = HardwareEingaengePortDetailsViewModel.Create(geraete, geraeteId, geraetePortsVerfuegbare, modulPortAktionDefinitionId, -1);

                return View(viewModel);
            }
            catch (BusinessLayerException ex)
            {
                ModelState.AddModelError("", ex.Message);

                // Any failure while building the form sends the user back to the overview of the
                // same input.
                return RedirectToAction(nameof(Index), new { idEingang });
            }
        }

        /// <summary>
        /// Stores a new port action. WriteModel fills the model from the top-level view model using
        /// HttpContext, and the device, module port action definition and duration are copied from
        /// PortDetails, the nested view model that holds them.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Create(HardwareEingaengePortAktionViewModel viewModel)
        {
            var eingangPortAktion = viewModel.WriteModel<HardwareEingaengePortAktionViewModel, EingangPortAktionModel>(HttpContext);
            eingangPortAktion.RefIdGeraet = viewModel.PortDetails.RefIdGeraet;
            eingangPortAktion.RefIdModulPortAktionDefinition = viewModel.PortDetails.RefIdModulPortAktionDefinition;
            eingangPortAktion.Dauer = viewModel.PortDetails.Dauer;

            try
            {
                // The stored model returned by Add provides RefIdEingang for the redirect.
                var model = _EingangPortAktionService.Add(eingangPortAktion);

                return RedirectToAction("Index", new { idEingang = model.RefIdEingang });
            }
            catch (BusinessLayerException ex)
            {
                // To redisplay the form after a failed Add, the lists are rebuilt with the same
                // service calls as the GET action, but the user's posted choices are looked up by
                // id instead of taking the first entries.
                var eingang = _EingangService.Get(viewModel.RefIdEingang);
                var eingangPortAktionDefinitionen = _EingangService.GetVerfuegbareEingangPortAktionDefinitionen(eingang);

                var eingangPortAktionDefinition = eingangPortAktionDefinitionen.Where(e => e.Id == eingangPortAktion.RefIdEingangPortAktionDefinition).FirstOrDefault();
                var geraete = _GeraeteService.GetVerfuegbareGeraete(eingang, eingangPortAktionDefinition.RefIdPortAktionDefinition);

                var geraet = geraete.Where(g => g.Id == eingangPortAktion.RefIdGeraet).FirstOrDefault();
                var modulPortAktionDefinitionen = _ModulPortAktionDefinitionService.GetVerfuegbareModulPortAktionDefinitionen(geraet, eingangPortAktionDefinition.RefIdPortAktionDefinition);

                // CreateFromModel fills the form from the posted model, so the user's entries are
                // kept next to the error.
                viewModel = HardwareEingaengePortAktionViewModel.CreateFromModel(eingang, eingangPortAktion, eingangPortAktionDefinitionen, geraete, modulPortAktionDefinitionen);

                ModelState.AddModelError("", ex.Message);

                return View(viewModel);
            }
        }

        /// <summary>
        /// Shows the delete confirmation. refIdEingang starts as Guid.Empty, so if Get throws
        /// before it is set, the redirect goes to Index with Guid.Empty.
        /// </summary>
        public IActionResult Delete(Guid id)
        {
            Guid refIdEingang = Guid.Empty;

            try
            {

                var eingangPortAktion = _EingangPortAktionService.Get(id);
                refIdEingang = eingangPortAktion.RefIdEingang;

                var viewModel = GetViewModel_ForEdit_Delete(eingangPortAktion);
                // The comment is shown but cannot be changed on the delete page.
                viewModel.IsCommentReadOnly = true;

                return View(viewModel);

            }
            catch (BusinessLayerException ex)
            {
                ModelState.AddModelError("", ex.Message);

                return RedirectToAction("Index", new { idEingang = refIdEingang });
            }
        }

        /// <summary>
        /// Only viewModel.Id is used for the deletion. The model is mapped beforehand only so the
        /// page can be rebuilt through GetViewModel_ForEdit_Delete if Delete throws.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Delete(HardwareEingaengePortAktionViewModel viewModel)
        {
            var eingangPortAktion = viewModel.WriteModel<HardwareEingaengePortAktionViewModel, EingangPortAktionModel>(HttpContext);
            eingangPortAktion.RefIdGeraet = viewModel.PortDetails.RefIdGeraet;
            eingangPortAktion.RefIdModulPortAktionDefinition = viewModel.PortDetails.RefIdModulPortAktionDefinition;
            eingangPortAktion.Dauer = viewModel.PortDetails.Dauer;

            try
            {
                _EingangPortAktionService.Delete(viewModel.Id);

                // The input id for the redirect comes from the posted view model, because no model
                // is returned by Delete.
                return RedirectToAction("Index", new { idEingang = viewModel.RefIdEingang });
            }
            catch (BusinessLayerException ex)
            {
                viewModel = GetViewModel_ForEdit_Delete(eingangPortAktion);

                ModelState.AddModelError("", ex.Message);

                return View(viewModel);
            }
        }

        /// <summary>
        /// Shows the edit form for an existing port action, with the same fallback to Index as
        /// Delete when loading fails.
        /// </summary>
        public IActionResult Edit(Guid id)
        {
            Guid refIdEingang = Guid.Empty;

            try
            {
                var eingangPortAktion = _EingangPortAktionService.Get(id);
                refIdEingang = eingangPortAktion.RefIdEingang;
                var viewModel = GetViewModel_ForEdit_Delete(eingangPortAktion);

                return View(viewModel);

            }
            catch (BusinessLayerException ex)
            {
                ModelState.AddModelError("", ex.Message);

                return RedirectToAction("Index", new { idEingang = refIdEingang });
            }
        }

        /// <summary>
        /// Shared by Edit and Delete to build the form for an existing port action. The definition
        /// list is reduced to the single input port action definition the port action already uses,
        /// so the form offers no other type. Devices are the available ones for that definition's
        /// port action definition, and ports are those of the device the port action refers to.
        /// </summary>
        private HardwareEingaengePortAktionViewModel GetViewModel_ForEdit_Delete(EingangPortAktionModel eingangPortAktion)
        {
            var eingang = _EingangService.Get(eingangPortAktion.RefIdEingang);
            var eingangsDefinition = _EingangDefinitionService.Get(eingang.RefIdEingangDefinition);
            var eingangPortAktionDefinition = eingangsDefinition.EingangPortaktionDefinitionen.Where(p => p.Id == eingangPortAktion.RefIdEingangPortAktionDefinition).FirstOrDefault();
            // Wraps the one definition in an array because CreateFromModel takes a list of
            // definitions.
            var eingangPortAktionDefinitions = new EingangPortAktionDefinition[] { eingangPortAktionDefinition };

            var geraete = _GeraeteService.GetVerfuegbareGeraete(eingang, eingangPortAktionDefinition.RefIdPortAktionDefinition);

            // If the stored device is not among the available devices, geraet is null and is
            // passed to the port lookup that way.
            var geraet = geraete.Where(g => g.Id == eingangPortAktion.RefIdGeraet).FirstOrDefault();
            var modulPortAktionDefinitionen = _ModulPortAktionDefinitionService.GetVerfuegbareModulPortAktionDefinitionen(geraet, eingangPortAktionDefinition.RefIdPortAktionDefinition);

            return HardwareEingaengePortAktionViewModel.CreateFromModel(eingang, eingangPortAktion, eingangPortAktionDefinitions, geraete, modulPortAktionDefinitionen);
        }

        /// <summary>
        /// Saves changes with the same mapping as Create. The redirect uses the RefIdEingang of the
        /// model that Edit returns.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(HardwareEingaengePortAktionViewModel viewModel)
        {
            var eingangPortAktion = viewModel.WriteModel<HardwareEingaengePortAktionViewModel, EingangPortAktionModel>(HttpContext);
            eingangPortAktion.RefIdGeraet = viewModel.PortDetails.RefIdGeraet;
            eingangPortAktion.RefIdModulPortAktionDefinition = viewModel.PortDetails.RefIdModulPortAktionDefinition;
            eingangPortAktion.Dauer = viewModel.PortDetails.Dauer;

            try
            {
                var model = _EingangPortAktionService.Edit(eingangPortAktion);

                return RedirectToAction("Index", new { idEingang = model.RefIdEingang });
            }
            catch (BusinessLayerException ex)
            {
                // On failure the form is rebuilt from the posted values, not from the stored
                // record, so the user's changes stay visible.
                viewModel = GetViewModel_ForEdit_Delete(eingangPortAktion);

                ModelState.AddModelError("", ex.Message);

                return View(viewModel);
            }
        }

        #region Functions

        /// <summary>
        /// Redraws the PortDetails partial after the user picks another input port action
        /// definition. The first available device and the first unused module port action
        /// definition are preselected. Ids arrive as strings; blank values raise
        /// BusinessLayerException and produce an empty partial with the message, while text that is
        /// not a GUID makes Guid.Parse throw a FormatException, which this catch does not handle.
        /// </summary>
        public IActionResult OnChangeEingangPortAktionDefinition(string refIdEingangPortAktionDefinition, string refIdEingang, int dauer)
        {
            Guid gewaehlteEingangPortAktionDefinitionId = Guid.Empty;
            Guid gewaehlteGeraeteId = Guid.Empty;
            Guid eingangId = Guid.Empty;
            Guid modulPortAktionDefinitionId = Guid.Empty;

            try
            {
                HardwareEingaengePortAktionViewModel viewModel;
                LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangModel eingang;
                LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangPortAktionDefinition[] eingangPortAktionDefinitionen;
                LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangPortAktionDefinition eingangPortAktionDefinition;
                LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GeraeteModel[] geraete;
                LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GeraeteModel geraet;
                LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.ModulPortAktionDefinition[] modulPortAktionDefinitionen;

                #region Prüfung

                if (string.IsNullOrWhiteSpace(refIdEingangPortAktionDefinition))
                {
                    throw new BusinessLayerException("Kein Portaktionstyp gewählt.");
                }

                if (string.IsNullOrWhiteSpace(refIdEingang))
                {
                    throw new BusinessLayerException("Kein Eingang gewählt.");
                }

                #endregion Prüfung

                gewaehlteEingangPortAktionDefinitionId = Guid.Parse(refIdEingangPortAktionDefinition);
                eingangId = Guid.Parse(refIdEingang);

                eingang = _EingangService.Get(eingangId);
                // All definitions of the input definition are searched here, not only the
                // available ones that Create offers.
                eingangPortAktionDefinitionen = _EingangDefinitionService.Get(eingang.RefIdEingangDefinition).EingangPortaktionDefinitionen;

                eingangPortAktionDefinition = eingangPortAktionDefinitionen.Where(e => e.Id == gewaehlteEingangPortAktionDefinitionId).FirstOrDefault();
                if (eingangPortAktionDefinition == null)
                {
                    throw new BusinessLayerException("Gewählte EingangPortAktionDefinition nicht gefunden");
                }

                geraete = _GeraeteService.GetVerfuegbareGeraete(eingang, eingangPortAktionDefinition.RefIdPortAktionDefinition);

                // The first available device is preselected; with none, geraet stays null and
                // gewaehlteGeraeteId stays Guid.Empty.
                geraet = geraete.FirstOrDefault();
                if (geraet != null)
                {
                    gewaehlteGeraeteId = geraet.Id;
                }

                modulPortAktionDefinitionen = _ModulPortAktionDefinitionService.GetVerfuegbareModulPortAktionDefinitionen(geraet, eingangPortAktionDefinition.RefIdPortAktionDefinition);
                // This is a deferred Where over the collection that GetAllForEingang returns once;
                // it picks out the existing port actions of this input that use the chosen
                // definition.
                var eingangPortAktionen = _EingangPortAktionService.GetAllForEingang(eingangId).Where(e => e.RefIdEingangPortAktionDefinition == gewaehlteEingangPortAktionDefinitionId);

                // Drops every module port action definition already taken by such a port action.
                // Example: candidates A, B, C with an existing port action on B leave A and C, and
                // A is then preselected.
                modulPortAktionDefinitionen = modulPortAktionDefinitionen.Where(s => eingangPortAktionen.Count(e => e.RefIdModulPortAktionDefinition == s.Id) <= 0).ToArray();

                var modulPortDefinition = modulPortAktionDefinitionen.FirstOrDefault();
                if (modulPortDefinition != null)
                {
                    modulPortAktionDefinitionId = modulPortDefinition.Id;
                }

                viewModel = HardwareEingaengePortAktionViewModel.Create(eingang, eingangPortAktionDefinitionen, gewaehlteEingangPortAktionDefinitionId);
                // The duration the user entered is handed back, so it survives the redraw.
                viewModel.PortDetails = HardwareEingaengePortDetailsViewModel.Create(geraete, gewaehlteGeraeteId, modulPortAktionDefinitionen, modulPortAktionDefinitionId, dauer);

                return PartialView("PortDetails", viewModel);
            }
            catch (BusinessLayerException ex)
            {
                // An empty view model lets the partial render and show only the error.
                var viewModel = new HardwareEingaengePortAktionViewModel();

                ModelState.AddModelError("", ex.Message);

                return PartialView("PortDetails", viewModel);
            }
        }

        /// <summary>
        /// Works the same way as OnChangeEingangPortAktionDefinition, but it keeps the device the
        /// user chose instead of taking the first one, and it also rejects a blank device id.
        /// </summary>
        public IActionResult OnChangeGeraet(string refIdEingangPortAktionDefinition, string refIdEingang, string refIdGeraet, int dauer)
        {
            Guid gewaehlteEingangPortAktionDefinitionId = Guid.Empty;
            Guid eingangId = Guid.Empty;
            Guid gewaehlteGeraeteId = Guid.Empty;
            Guid modulPortAktionDefinitionId = Guid.Empty;

            try
            {
                #region Pruefung

                if (string.IsNullOrWhiteSpace(refIdEingangPortAktionDefinition))
                {
                    throw new BusinessLayerException("Kein Portaktionstyp gewählt.");
                }

                if (string.IsNullOrWhiteSpace(refIdEingang))
                {
                    throw new BusinessLayerException("Kein Eingang gewählt.");
                }

                if (string.IsNullOrWhiteSpace(refIdGeraet))
                {
                    throw new BusinessLayerException("Kein Gerät gewählt.");
                }

                #endregion Pruefung

                gewaehlteEingangPortAktionDefinitionId = Guid.Parse(refIdEingangPortAktionDefinition);
                eingangId = Guid.Parse(refIdEingang);
                gewaehlteGeraeteId = Guid.Parse(refIdGeraet);

                var eingang = _EingangService.Get(eingangId);
                var eingangPortAktionDefinitionen = _EingangDefinitionService.Get(eingang.RefIdEingangDefinition).EingangPortaktionDefinitionen;

                var eingangPortAktionDefinition = eingangPortAktionDefinitionen.Where(e => e.Id == gewaehlteEingangPortAktionDefinitionId).FirstOrDefault();
                if (eingangPortAktionDefinition == null)
                {
                    throw new BusinessLayerException("Gewählte EingangPortAktionDefinition nicht gefunden");
                }

                var geraete = _GeraeteService.GetVerfuegbareGeraete(eingang, eingangPortAktionDefinition.RefIdPortAktionDefinition);

                // If the chosen device is not among the available ones, geraet is null and is
                // passed on to the port lookup that way.
                var geraet = geraete.Where(g => g.Id == gewaehlteGeraeteId).FirstOrDefault();

                var modulPortAktionDefinitionen = _ModulPortAktionDefinitionService.GetVerfuegbareModulPortAktionDefinitionen(geraet, eingangPortAktionDefinition.RefIdPortAktionDefinition);
                var eingangPortAktionen = _EingangPortAktionService.GetAllForEingang(eingangId).Where(e => e.RefIdEingangPortAktionDefinition == gewaehlteEingangPortAktionDefinitionId);

                // Removes module port action definitions already used by this input with the same
                // definition, as in the other OnChange action.
                modulPortAktionDefinitionen = modulPortAktionDefinitionen.Where(s => eingangPortAktionen.Count(e => e.RefIdModulPortAktionDefinition == s.Id) <= 0).ToArray();
                var modulPortDefinition = modulPortAktionDefinitionen.FirstOrDefault();
                if (modulPortDefinition != null)
                {
                    modulPortAktionDefinitionId = modulPortDefinition.Id;
                }

                var viewModel = HardwareEingaengePortAktionViewModel.Create(eingang, eingangPortAktionDefinitionen, gewaehlteEingangPortAktionDefinitionId);
                // The parsed device id from the request is passed as the selection even when it
                // was not found in the available list.
                viewModel.PortDetails = HardwareEingaengePortDetailsViewModel.Create(geraete, gewaehlteGeraeteId, modulPortAktionDefinitionen, modulPortAktionDefinitionId, dauer);

                return PartialView("PortDetails", viewModel);
            }
            catch (BusinessLayerException ex)
            {
                // On any business error, the partial is rendered empty with the message.
                var viewModel = new HardwareEingaengePortAktionViewModel();

                ModelState.AddModelError("", ex.Message);

                return PartialView("PortDetails", viewModel);
            }
        }
        #endregion Functions
    }
}
