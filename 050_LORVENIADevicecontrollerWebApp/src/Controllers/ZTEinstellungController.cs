/*
 * A controller that lists the device-scope settings and lets one of them be edited. Both services
 * come from the shared Unity container when the controller is built. Index loads every current
 * Device-scope setting into an overview model. Edit by id loads one setting for the form. The
 * posted Edit turns the form back into an EinstellungModel, saves it through the settings service
 * and then calls Init on the configuration business service before returning to the list.
 */
using System;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class ZTEinstellungController : Controller
    {
        private readonly IEinstellungService _EinstellungService;
        private readonly IZTConfigurationBusinessService _ZTConfigurationBusinessService;

        private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        /// <summary>
        /// Services are resolved from the static Unity container, not passed in by the framework; a
        /// null result throws here, so the controller is never built without both services.
        /// </summary>
        public ZTEinstellungController()
        {
            var einstellungService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEinstellungService>();
            _EinstellungService = einstellungService ?? throw new ArgumentNullException(nameof(einstellungService));

            var zTConfigurationBusinessService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZTConfigurationBusinessService>();
            _ZTConfigurationBusinessService = zTConfigurationBusinessService ?? throw new ArgumentNullException(nameof(zTConfigurationBusinessService));
        }

        public IActionResult Index()
        {
            try
            {
                // Only settings with the Device scope are listed; other scopes never reach this
                // page.
                var ViewModel = ZTEinstellungUebersichtViewModel.CreateFromModel(_EinstellungService.GetAllCurrent(Interfaces.BusinessLayer.Interfaces.Enums.Settings.EnumEinstellungScope.Device));
                return View(ViewModel);
            }
            catch (Exception ex)
            {
                // On any failure the error is logged as fatal and an empty overview is rendered
                // with the message in ModelState, so the page still opens.
                _logger.LORVENIAFatal("ZTEinstellungenController.Index", ex);
                var ViewModel = ZTEinstellungUebersichtViewModel.Create();
                ModelState.AddModelError("", ex.Message);
                return View(ViewModel);
            }
        }

        public IActionResult Edit(Guid id)
        {
            try
            {
                var modelEinstellung = _EinstellungService.Get(id);
                var viewModel = ZTEinstellungViewModel.CreateFromModel(modelEinstellung);
                return View(viewModel);
            }
            catch (Exception ex)
            {
                // When the setting cannot be loaded or mapped, the action returns to the list
                // instead of showing an empty form.
                ModelState.AddModelError("", ex.Message);
                return RedirectToAction(nameof(Index));
            }
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(ZTEinstellungViewModel viewModel)
        {
            // The form is converted before the try block, so only failures from Edit or Init are
            // caught and shown on the form.
            var modelEinstellung = viewModel.WriteModel<ZTEinstellungViewModel, EinstellungModel>(HttpContext);
            try
            {
                _EinstellungService.Edit(modelEinstellung);
                // Init runs only after Edit returned without throwing; if Edit throws, Init is
                // skipped and the posted values are shown again.
                _ZTConfigurationBusinessService.Init();
                return RedirectToAction(nameof(Index));
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                return View(viewModel);
            }
        }
    }
}
