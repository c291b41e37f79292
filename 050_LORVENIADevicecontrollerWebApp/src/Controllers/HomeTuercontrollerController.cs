/*
 * Door-controller dashboard. Index sends users holding the creation right to authorization
 * management; for everyone else it renders a model assembled from eight services plus the
 * inherited network monitor. The model is built for the running door-controller profile or, when
 * none runs, for the standard profile. The comment actions store or delete the system comment and
 * show the dashboard again. GetAllGeraeteStatus returns a partial view of device states and holds
 * back right after the door-controller service has started.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class HomeTuercontrollerController : HomeDevicecontrollerController
    {
        #region Construction and Destruction

        public HomeTuercontrollerController()
        {
            // All services are resolved from the Unity container when the controller is built; any
            // null result aborts construction with ArgumentNullException naming that service.
            _SystemInfoService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemInfoService>() ?? throw new ArgumentNullException("systemInfoService");
            _HardwareService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHardwareService>() ?? throw new ArgumentNullException("hardwareService");
            _ProfilTuerControllerService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IProfilTuerControllerService>() ?? throw new ArgumentNullException("profilTuerControllerService");
            _BerechtigungService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IBerechtigungService>() ?? throw new ArgumentNullException("berechtigungService");
            _EingangService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEingangService>() ?? throw new ArgumentNullException("eingangService");
            _GeraeteService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IGeraeteService>() ?? throw new ArgumentNullException("geraeteService");
            _EventService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEventService>() ?? throw new ArgumentNullException("eventService");
            _SystemService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemService>() ?? throw new ArgumentNullException("systemService");
        }

        #endregion Construction and Destruction

        #region Fields

        private readonly IHardwareService _HardwareService;
        private readonly IProfilTuerControllerService _ProfilTuerControllerService;
        private readonly IBerechtigungService _BerechtigungService;
        private readonly ISystemInfoService _SystemInfoService;
        private readonly IEingangService _EingangService;
        private readonly IGeraeteService _GeraeteService;
        private readonly IEventService _EventService;
        private readonly ISystemService _SystemService;

        #endregion Fields

        #region Properties

        #endregion Properties

        #region Actions

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:Avoid dead conditional code", Justification = "Doku of PRO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1031:Modify to catch a more specific allowed exception type, or rethrow the exception", Justification = "Doku of PRO")]
        public override IActionResult Index()
        {
            try
            {
                // The cast requires the current user to be an AuthPrincipal. Otherwise it throws
                // InvalidCastException, which the outer catch turns into the dashboard with an
                // empty model and the error message.
                if (((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Erstellungsrecht))
                {
                    return RedirectToAction(nameof(BerechtigungsManagementController.Index), "BerechtigungsManagement");
                }

                // Starts with an empty model, so a failure in the builder below still renders the
                // dashboard instead of an error.
                HomeTuercontrollerViewModel vm = new();

                try
                {
                    vm = CreateViewModel<HomeTuercontrollerViewModel>();
                }
                catch (Exception ex)
                {
                    _logger.LORVENIAFatal("Index Create HomeTuercontrollerViewModel", ex);
                }

                _logger.LORVENIADebug(nameof(HomeTuercontrollerController));
                return View(vm);
            }
            catch (System.Exception ex)
            {
                _logger.Fatal("", ex);
                ModelState.AddModelError("", ex.Message);
                // Falls back to a default model so the view can render the model error.
                return View(HomeTuercontrollerViewModel.Create());
            }
        }

        [HttpPost()]
        [ValidateAntiForgeryToken]
        public IActionResult CommentUebernehmen(HomeTuercontrollerViewModel vm)
        {
            try
            {
                // The comment is saved before the model is rebuilt, so the rendered page already
                // contains it.
                _SystemService.AddComment(vm.SystemInfoComment);
                var myvm = CreateViewModel<HomeTuercontrollerViewModel>();
                return View(nameof(Index), myvm);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException bex)
            {
                ModelState.AddModelError("", bex.Message);
                return RedirectToAction(nameof(Index));
            }
        }

        [HttpPost()]
        [ValidateAntiForgeryToken]
        public IActionResult CommentLoeschen()
        {
            try
            {
                // After deletion the redirect lets Index rebuild the model. A business-layer error
                // is added to model state before the redirect.
                _SystemService.DeleteComment();
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException bex)
            {
                ModelState.AddModelError("", bex.Message);
            }
            return RedirectToAction(nameof(Index));
        }

        /// <summary>
        /// Returns only the device status partial for in-page refresh. A failure returns the
        /// PartialError partial with the exception as its model, not an HTTP error.
        /// </summary>
        public IActionResult GetAllGeraeteStatus()
        {
            try
            {
                // May hold this request for up to 10 seconds before the device states are read.
                DelayGetAllGeraeteStatus();
                var viewmodel = GeraeteStatusListViewModel.Create(_HardwareService.GetGeraeteStatus());
                return PartialView("GeraeteStatusPartialView", viewmodel.ToArray());
            }
            catch (Exception ex)
            {
                _logger.Fatal("", ex);
                return PartialView("PartialError", ex);
            }
        }
        #endregion Actions

        #region NonActions

        [System.Diagnostics.CodeAnalysis.SuppressMessage("SonarQube", "S3776:Cognitive Complexity of methods should not be too high", Justification = "WIP: Possibly refactoring")]
        private void DelayGetAllGeraeteStatus()
        {
            // Waits only when the door-controller service start time is no older than this many
            // seconds, and then for the full period. Example: if the service started 3 s ago, its
            // start time is later than now minus 10 s, so a full 10 s wait follows, not the
            // remaining 7 s. If it started 15 s ago, or there is no start time, there is no wait.
            int defaultDelaySec = 10;

            var timestamp = _HardwareService.GetTuerControllerServiceStartInfo();

            DateTimeOffset nowDelayTime = DateTimeOffset.Now.AddSeconds(-defaultDelaySec);

            if (timestamp.HasValue && timestamp.Value.CompareTo(nowDelayTime) >= 0)
            {
                _logger.LORVENIADebug(nameof(HomeTuercontrollerController) + " " + nameof(DelayGetAllGeraeteStatus) + ". " + "LaeufSeit '{0}' Now '{1}'", timestamp.ToString(), nowDelayTime.ToString());

                // Waits synchronously on the delay, keeping the request thread busy for the whole
                // period.
                Task.Delay(defaultDelaySec * 1000).Wait();
                _logger.LORVENIADebug(nameof(HomeTuercontrollerController) + " " + nameof(DelayGetAllGeraeteStatus) + " finished");
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S3654:Only override GetHashCode when overriding Equals (or vice-versa)", Justification = "Not beeing wrong")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("", "CA1062", Justification = "<Pending>")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("SonarQube", "S1121:Assignments should not be made from within sub-expressions", Justification = "Roslyn Analyzer does wrongly understand this assignments")]
        [NonAction()]
        protected override T CreateViewModel<T>()
        {
            Guid profilTuerControllerId;
            var tuerControllerProflModel = _HardwareService.GetRunningProfilTuerControllerModel();
            var berechtigungsprofilModel = _BerechtigungService.GetBerechtigungsProfilInfo();
            var globalEingaengeModel = _BerechtigungService.GetAllGlobalEingaenge();
            var systemInfoModel = _SystemInfoService.GetSystemInfo();
            var systemModel = _SystemService.Get();
            int eventCount = _EventService.GetNotDeletedCount();

            // A running profile takes precedence. Otherwise the standard profile's Id is used, so
            // the entrances and devices shown below come from one profile.
            if (tuerControllerProflModel is not null)
            {
                profilTuerControllerId = tuerControllerProflModel.Id;
            }
            else // if not running.
            {
                profilTuerControllerId = _ProfilTuerControllerService.GetStandardProfil().Id;
            }

            // Same cast as in Index: a user who is not an AuthPrincipal causes an
            // InvalidCastException here.
            var erstellungsrecht = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Erstellungsrecht);
            // With details and the devices of the profile, so the rows name their reader and door opener.
            var eingaengeModel = _EingangService.GetAllForProfilTuerController(profilTuerControllerId, true);
            var geraeteModel = _GeraeteService.GetAll(profilTuerControllerId);

            var systemboottime = DevicecontrollerBaseService.SystemBootTime;

            var networkMonitorModel = _NetworkMonitorService.GetAll();

            // The as-cast yields null if the built model is not a T. The shown callers ask for
            // HomeTuercontrollerViewModel or its base type.
            return HomeTuercontrollerViewModel.Create(berechtigungsprofilModel, systemInfoModel, globalEingaengeModel, eingaengeModel, geraeteModel, eventCount, erstellungsrecht, systemModel, networkMonitorModel, systemboottime) as T;
        }

        #endregion NonActions
    }
}
