/*
 * Serves the firmware update setting pages. The overview shows one setting together with the
 * current update state, and a GET/POST pair loads a setting by id and writes the edited values
 * back. The constructor resolves all three handlers from the configured Unity container, and every
 * action uses them. Each action catches exceptions and shows the message as a model-level error
 * instead of letting it propagate. A failed edit load falls back to the overview view, while a
 * failed save shows the edit form again, rebuilt from the converted model.
 */
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class FirmwareUpdateSettingController : Controller
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        private readonly IFirmwareUpdateSettingGetHandler _FirmwareUpdateSettingGetHandler;
        private readonly IFirmwareUpdateSettingUpdateHandler _FirmwareUpdateSettingUpdateHandler;
        private readonly IFirmwareUpdateStateGetHandler _FirmwareUpdateStateGetHandler;

        /// <summary>
        /// Handlers come from the container, not from constructor parameters. A null result throws
        /// ArgumentNullException, so the controller cannot be created with a missing handler.
        /// </summary>
        public FirmwareUpdateSettingController()
        {
            var firmwareUpdateSettingGetHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IFirmwareUpdateSettingGetHandler>();
            _FirmwareUpdateSettingGetHandler = firmwareUpdateSettingGetHandler ?? throw new ArgumentNullException(nameof(firmwareUpdateSettingGetHandler));

            var firmwareUpdateSettingUpdateHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IFirmwareUpdateSettingUpdateHandler>();
            _FirmwareUpdateSettingUpdateHandler = firmwareUpdateSettingUpdateHandler ?? throw new ArgumentNullException(nameof(firmwareUpdateSettingUpdateHandler));

            var firmwareUpdateStateGetHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IFirmwareUpdateStateGetHandler>();
            _FirmwareUpdateStateGetHandler = firmwareUpdateStateGetHandler ?? throw new ArgumentNullException(nameof(firmwareUpdateStateGetHandler));
        }

        [HttpGet]
        public IActionResult Index()
        {
            try
            {
                var viewModel = CreateFirmwareUpdateSettingUebersichtViewModel();
                return View(viewModel);
            }
            catch (Exception ex)
            {
                // If building the overview fails, an empty view model from Create is rendered, so
                // the page still loads and shows the error message.
                var viewModel = FirmwareUpdateSettingUebersichtViewModel.Create();
                ModelState.AddModelError("", ex.Message);
                return View(viewModel);
            }
        }

        [HttpGet]
        public IActionResult Edit(Guid id)
        {
            try
            {
                var setting = _FirmwareUpdateSettingGetHandler.Get(id);
                var viewModel = FirmwareUpdateSettingViewModel.CreateFromModel(setting);
                return View(viewModel);
            }
            catch (Exception exception)
            {
                // The fallback calls both handlers again to rebuild the overview. If that also
                // throws, the exception leaves this action uncaught.
                var viewModel = CreateFirmwareUpdateSettingUebersichtViewModel();
                ModelState.AddModelError("", exception.Message);
                return View("Index", viewModel);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(FirmwareUpdateSettingViewModel viewModel)
        {
            // The conversion runs before the try block, so an exception from WriteModel is not
            // turned into a model error.
            var setting = viewModel.WriteModel<FirmwareUpdateSettingViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate.FirmwareUpdateSettingModel>(HttpContext);
            try
            {
                _FirmwareUpdateSettingUpdateHandler.Update(setting);
                return RedirectToAction("Index");
            }
            catch (Exception exception)
            {
                ModelState.AddModelError("", exception.Message);
                // The redisplayed form is built from the converted model rather than from the
                // posted view model.
                viewModel = FirmwareUpdateSettingViewModel.CreateFromModel(setting);
                return View(viewModel);
            }
        }

        private FirmwareUpdateSettingUebersichtViewModel CreateFirmwareUpdateSettingUebersichtViewModel()
        {
            // Both handlers are called with null rather than an id. The single setting returned is
            // wrapped in a one-element array for the overview.
            var setting = _FirmwareUpdateSettingGetHandler.Get(null);
            var state = _FirmwareUpdateStateGetHandler.Get(null);
            return FirmwareUpdateSettingUebersichtViewModel.CreateFromModel(new FirmwareUpdateSettingModel[] { setting }, state);
        }
    }
}
