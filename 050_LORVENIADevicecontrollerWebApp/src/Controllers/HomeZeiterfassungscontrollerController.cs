/*
 * Time-recording dashboard built from the device identity, system, terminal state and inherited
 * network monitor services. Index renders the model, or an empty one when building fails. The
 * comment actions save or delete the system comment and show the dashboard again. Unlike the
 * door-controller dashboard, Index does not redirect users who hold the creation right.
 */
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class HomeZeiterfassungscontrollerController : HomeDevicecontrollerController
    {
        #region  Construction and Destruction

        public HomeZeiterfassungscontrollerController()
        {
            // Services are resolved from the Unity container at construction; any null result
            // aborts it with ArgumentNullException naming that service.
            _DeviceIdentityService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>() ?? throw new ArgumentNullException("deviceIdentityService");
            _SystemService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemService>() ?? throw new ArgumentNullException("systemService");
            _TerminalStateService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ITerminalStateService>() ?? throw new ArgumentNullException("terminalStateService");
        }

        #endregion  Construction and Destruction

        #region Fields

        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly ISystemService _SystemService;
        private readonly ITerminalStateService _TerminalStateService;

        #endregion Fields

        #region Actions

        public override IActionResult Index()
        {
            // Empty model as a fallback, so a failed build still renders the page; the error is
            // only logged, not shown.
            HomeZeiterfassungscontrollerViewModel vm = new();

            try
            {
                vm = CreateViewModel<HomeZeiterfassungscontrollerViewModel>();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Index Create HomeZeiterfassungscontrollerViewModel", ex);
            }

            _logger.LORVENIADebug(nameof(HomeZeiterfassungscontrollerController));
            return View(vm);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("", "CA1305", Justification = "RENBETIX only uses english")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1307:Specify StringComparison for clarity", Justification = "RENBETIX only uses english, no extra caseSensitive comp")]
        [HttpPost()]
        [ValidateAntiForgeryToken]
        public IActionResult CommentUebernehmen(HomeZeiterfassungscontrollerViewModel vm)
        {
            try
            {
                // Saved first so the rebuilt model includes the new comment. CreateViewModel can
                // throw ArgumentNullException when there is no device identity. That is not a
                // business-layer exception, so it is not caught here.
                _SystemService.AddComment(vm.SystemInfoComment);
                var myvm = CreateViewModel<HomeZeiterfassungscontrollerViewModel>();
                return View("Index", myvm);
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

        #endregion Actions

        #region NonActions

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Major Code Smell", "S3654:Only override GetHashCode when overriding Equals (or vice-versa)", Justification = "Not beeing wrong")]
        [NonAction()]
        protected override T CreateViewModel<T>()
        {
            DeviceIdentityModel deviceIdentityModel = _DeviceIdentityService.GetDeviceIdentity();
            // Without a device identity no model is built; in Index this ends in the empty
            // fallback model.
            if (deviceIdentityModel is null) { throw new ArgumentNullException(nameof(deviceIdentityModel)); }

            // Requires the current user to be an AuthPrincipal; otherwise the cast throws
            // InvalidCastException.
            var erstellungsrecht = ((AuthPrincipal)HttpContext.User).IsInRole(EnumRole.Erstellungsrecht);

            var systemboottime = DevicecontrollerBaseService.SystemBootTime;

            var networkMonitorModel = _NetworkMonitorService.GetAll();

            var systemModel = _SystemService.Get();

            var terminalState = _TerminalStateService.Get();

            // The as-cast yields null if the model is not a T. The shown callers ask for
            // HomeZeiterfassungscontrollerViewModel or its base type.
            return HomeZeiterfassungscontrollerViewModel.Create(erstellungsrecht, deviceIdentityModel, networkMonitorModel, systemboottime, systemModel, terminalState) as T;
        }

        #endregion NonActions
    }
}
