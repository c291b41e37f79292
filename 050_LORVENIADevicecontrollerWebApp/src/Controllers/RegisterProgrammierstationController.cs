/*
 * Serves the pages that enable and disable the Programmierstation. The constructor resolves every
 * service from the Unity container. Index shows an overview built from the device register model
 * and the system model. The GET Enable action builds its model only for a device that is
 * Registered and has an authenticated principal, and then loads every ZkmTuercontroller through a
 * client from the factory service. The POST Enable action passes the chosen token to the enable
 * handler, and Disable calls the disable handler; each redirects to Index on success, or logs the
 * error and shows a localized model error.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class RegisterProgrammierstationController : Controller
    {
        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly ISystemService _SystemService;
        private readonly IDeviceAuthenticationV2Service _DeviceAuthenticationV2Service;
        private readonly IZutrittskontrolleManagementClientFactoryService _ZkClientFactoryService;
        private readonly IProgrammierstationEnableHandler _ProgrammierstationEnableHandler;
        private readonly IProgrammierstationDisableHandler _ProgrammierstationDisableHandler;
        /// <summary>
        /// Static, so one logger is shared by every request; it is looked up by the entry assembly
        /// and the web app logger name.
        /// </summary>
        static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
        /// <summary>
        /// Resolves each dependency from the Unity container rather than taking it as a constructor
        /// parameter; a null result throws at once, so no action ever runs with a missing service.
        /// </summary>
        public RegisterProgrammierstationController()
        {
            _DeviceRegisterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceRegisterService>() ?? throw new ArgumentNullException(nameof(_DeviceRegisterService));
            _SystemService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemService>() ?? throw new ArgumentNullException(nameof(_SystemService));
            _DeviceAuthenticationV2Service = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceAuthenticationV2Service>() ?? throw new ArgumentNullException(nameof(_DeviceAuthenticationV2Service));
            _ZkClientFactoryService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZutrittskontrolleManagementClientFactoryService>() ?? throw new ArgumentNullException(nameof(_ZkClientFactoryService));
            _ProgrammierstationEnableHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IProgrammierstationEnableHandler>() ?? throw new ArgumentNullException(nameof(_ProgrammierstationEnableHandler));
            _ProgrammierstationDisableHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IProgrammierstationDisableHandler>() ?? throw new ArgumentNullException(nameof(_ProgrammierstationDisableHandler));
        }

        /// <summary>
        /// If building the overview fails, the empty model from Create() is rendered so the page
        /// still loads, and the exception text appears as a model-wide error under the empty key.
        /// </summary>
        public IActionResult Index()
        {
            _logger.LORVENIADebug("Programmierstation ...");
            try
            {
                var model = CreateRegisterProgrammierstationUebersichtViewModel();
                return View(model);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("", ex);
                ModelState.AddModelError("", ex.Message);
                var model = RegisterProgrammierstationUebersichtViewModel.Create();
                return View(model);
            }
        }

        #region Enable

        /// <summary>
        /// Builds the selection model, which needs registration, authentication and a successful
        /// call for the ZkmTuercontroller list. On any failure it falls back to the Index view. The
        /// overview model there is built outside the try, so an error in it leaves the action.
        /// </summary>
        [HttpGet]
        public IActionResult Enable()
        {
            _logger.LORVENIADebug("Programmierstation enable ...");
            try
            {
                var model = CreateRegisterProgrammierstationViewModel();
                return View(model);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Enable", ex);
                ModelState.AddModelError("", Resources.WebAppText.RegisterProgrammierstation_ErrorMsg_Enable );
                var model = CreateRegisterProgrammierstationUebersichtViewModel();
                return View("Index", model);
            }
        }

        /// <summary>
        /// Only ZkmTuercontrollerToken from the posted model is used. Success redirects to Index,
        /// so a browser refresh does not post again.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Enable(RegisterProgrammierstationViewModel viewModel)
        {
            _logger.LORVENIADebug("Programmierstation enable ...");
            try
            {
                _ProgrammierstationEnableHandler.Enable(viewModel.ZkmTuercontrollerToken);
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Enable", ex);
                ModelState.AddModelError("", Resources.WebAppText.RegisterProgrammierstation_ErrorMsg_Enable);
                // Rebuilds the model from the services rather than reusing the posted one, so the
                // selection list is filled again. If this rebuild throws, the exception leaves the
                // action.
                viewModel = CreateRegisterProgrammierstationViewModel();
                return View(viewModel);
             }
        }
        #endregion Enable

        #region Disable

        /// <summary>
        /// The disable handler takes no input; the posted overview model is used only to render
        /// Index again after a failure.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Disable(RegisterProgrammierstationUebersichtViewModel viewModel)
        {
            _logger.LORVENIADebug("Programmierstation disable ...");
            try
            {
                _ProgrammierstationDisableHandler.Disable();
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Disable", ex);
                ModelState.AddModelError("", Resources.WebAppText.RegisterProgrammierstation_ErrorMsg_Disable);
                return View("Index", viewModel);
            }
        }
        #endregion Disable

        private RegisterProgrammierstationUebersichtViewModel CreateRegisterProgrammierstationUebersichtViewModel()
        {
            var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
            var systemModel = _SystemService.Get();
            return RegisterProgrammierstationUebersichtViewModel.CreateFromModel(registerDeviceModel, systemModel);
        }
        /// <summary>
        /// Runs its checks in order. It first requires the Registered state, then gets an
        /// authentication model, passing true as the second argument. It then creates a client from
        /// the register model's ServiceUrl and the principal, and lists all ZkmTuercontroller. Each
        /// failed check throws, and the calling action handles it.
        /// </summary>
        private RegisterProgrammierstationViewModel CreateRegisterProgrammierstationViewModel()
        {
            var registerDeviceModel = _DeviceRegisterService.GetRegisterDeviceModel();
            if (registerDeviceModel.RegisterDeviceState != LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState.Registered)
                throw new Exception("Not registered to IDM");

            var authenticationModel = _DeviceAuthenticationV2Service.GetAuthenticationModel(registerDeviceModel,true);
            // The null-conditional covers both a null authentication model and a model with no
            // AuthPrincipalModel.
            if (authenticationModel?.AuthPrincipalModel == null)
                throw new ArgumentNullException("not authenticated");

            var zutrittskontrolleManagementClient = _ZkClientFactoryService.CreateZutrittkontrolleManagementClient(registerDeviceModel.ServiceUrl, authenticationModel.AuthPrincipalModel);

            var zkmTuercontroller = zutrittskontrolleManagementClient.GetAllTuercontroller();
            return RegisterProgrammierstationViewModel.CreateFromModel(registerDeviceModel, zkmTuercontroller); 
        }

    }
}
