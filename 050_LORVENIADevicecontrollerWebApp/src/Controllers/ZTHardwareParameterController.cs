/*
 * A controller that shows and saves the device's hardware parameters. The four services come from
 * the Unity container in the constructor. The GET Edit fills the form from the first stored
 * parameter record. The POST Edit checks ModelState, maps the form to a HardwareParameterModel and
 * saves it. Only when the save returns a model does it call Init on the configuration,
 * SetKonfiguration on the hardware configuration and mark that a hardware service restart is
 * required, in that order. Failures are logged as fatal, and every path that does not fail ends on
 * the Zeiterfassung overview.
 */
using System;
using System.Linq;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class ZTHardwareParameterController : Controller
    {
        private readonly IHardwareParameterService _HardwareParameterService;
        private readonly IHardwareKonfigurationService _HardwareKonfigurationService;
        private readonly IZTConfigurationBusinessService _ZTConfigurationBusinessService;
        private readonly IRestartRequiredService _RestartRequiredService;

        private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        /// <summary>
        /// Each service is resolved separately from the shared container and checked for null, so a
        /// missing registration stops controller creation.
        /// </summary>
        public ZTHardwareParameterController()
        {
            var hardwareParameterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHardwareParameterService>();
            _HardwareParameterService = hardwareParameterService ?? throw new ArgumentNullException(nameof(hardwareParameterService));

            var hardwareKonfigurationService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHardwareKonfigurationService>();
            _HardwareKonfigurationService = hardwareKonfigurationService ?? throw new ArgumentNullException(nameof(hardwareParameterService));


            var zTConfigurationBusinessService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZTConfigurationBusinessService>();
            _ZTConfigurationBusinessService = zTConfigurationBusinessService ?? throw new ArgumentNullException(nameof(zTConfigurationBusinessService));

            var restartRequiredService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IRestartRequiredService>();
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
        }


        public IActionResult Edit()
        {

            try
            {
                // The form shows a single record: the first one returned by the parameter service.
                var ViewModel = CreateViewModel();
                return View("Edit", ViewModel);
            }
            catch (Exception ex)
            {
                // If loading fails, the error is logged and the user is sent to the Zeiterfassung
                // index; the fresh overview model is passed as route values, not as a view model.
                _logger.LORVENIAFatal("ZTHardwareParameterController", ex);
                var ViewModel = ZeiterfassungUebersichtViewModel.CreateViewModel();
                ModelState.AddModelError("", ex.Message + "  ");
                return RedirectToAction("Index", "Zeiterfassung", ViewModel);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(ZTHardwareParameterViewModel viewModel)
        {
            try
            {
                // An invalid form is shown again as posted, without calling any service.
                if (!ModelState.IsValid)
                {
                    return View(viewModel);
                }
                var model = viewModel.WriteModel<ZTHardwareParameterViewModel, Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.HardwareParameterModel>(HttpContext);
                // A non-null return from Edit is treated as a successful save.
                var _model =_HardwareParameterService.Edit(model);
                if(_model != null)
                {
                    // These follow-up calls happen only after a successful save; a null result
                    // still redirects to the overview, with no re-init and no restart flag set.
                    _ZTConfigurationBusinessService.Init();
                    _HardwareKonfigurationService.SetKonfiguration();
                    _RestartRequiredService.SetRestartHardwareServiceIsRequired();
                }
       
                return RedirectToAction("Index", "Zeiterfassung");
            }
            catch (Exception ex)
            {
                // Any exception, including one from the follow-up calls after Edit has already
                // returned, is logged and the Edit view is shown again with the posted values.
                _logger.LORVENIAFatal("ZTHardwareParameterController", ex);
                ModelState.AddModelError("", ex.Message + "  ");
                return View("Edit", viewModel);
            }
        }

        private ZTHardwareParameterViewModel CreateViewModel()
        {
            // With no stored record, FirstOrDefault yields null, and that null is handed on to
            // CreateViewModel.
            var modelPersonaldatenzugriff = _HardwareParameterService.GetAll().FirstOrDefault();
            return ZTHardwareParameterViewModel.CreateViewModel(modelPersonaldatenzugriff);
        }


    }
}
