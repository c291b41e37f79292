/*
 * Lets a user upload or remove a custom company logo for the device and shows whether one
 * currently exists. Reading, saving and deleting go through three separate logo handlers resolved
 * from the Unity container. After a save or delete that does not throw, InitZW initializes the ZWM
 * business service again. Both POST actions end in a redirect to the GET Index, which checks again
 * whether the logo file exists.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Handlers;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class FirmenLogoUpdateController : Controller
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        private readonly IZTCorporateIdentityLogoSaveHandler _ZTCorporateIdentityLogoSaveHandler;
        private readonly IZTCorporateIdentityLogoGetHandler _ZTCorporateIdentityLogoGetHandler;
        private readonly IZTCorporateIdentityLogoDeleteHandler _ZTCorporateIdentityLogoDeleteHandler;
        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly IZWMBusinessService _ZWMBusinessService;

        /// <summary>
        /// Each dependency is resolved from the container and checked for null, and the first
        /// missing one aborts construction with ArgumentNullException.
        /// </summary>
        public FirmenLogoUpdateController()
        {
            var logoGetHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZTCorporateIdentityLogoGetHandler>();
            _ZTCorporateIdentityLogoGetHandler = logoGetHandler ?? throw new ArgumentNullException(nameof(_ZTCorporateIdentityLogoGetHandler));

            var logoSaveHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZTCorporateIdentityLogoSaveHandler>();
            _ZTCorporateIdentityLogoSaveHandler = logoSaveHandler ?? throw new ArgumentNullException(nameof(_ZTCorporateIdentityLogoSaveHandler));

            var logoDeleteHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZTCorporateIdentityLogoDeleteHandler>();
            _ZTCorporateIdentityLogoDeleteHandler = logoDeleteHandler ?? throw new ArgumentNullException(nameof(_ZTCorporateIdentityLogoDeleteHandler));

            var restartService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IRestartRequiredService>();
            _RestartRequiredService = restartService ?? throw new ArgumentNullException(nameof(_RestartRequiredService));

            var zwmBusinessService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZWMBusinessService>();
            _ZWMBusinessService = zwmBusinessService ?? throw new ArgumentNullException(nameof(_ZWMBusinessService));
        }

        public IActionResult Index()
        {
            // Only whether a file exists at the handler's path is shown. There is no try block
            // here, so an exception from the handler propagates out of the action.
            var current = _ZTCorporateIdentityLogoGetHandler.GetFilePath();
            var viewModel = new FirmenLogoUpdateViewModel
            {
                ExistsUploadedFile = current.File.Exists
            };
            return View(viewModel);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Index(FirmenLogoUpdateViewModel vm)
        {
            try
            {
                // A null or zero-length upload is rejected before any handler runs, and the German
                // message is shown as a form-wide error.
                if (vm.File == null || vm.File.Length <= 0)
                {
                    ModelState.AddModelError("", "Datei fehlt.");
                    return View(vm);
                }

                // The upload stream is disposed when the using block ends, so the save handler has
                // to consume it within SaveCustomDeviceUploadLogo.
                using (var stream = vm.File.OpenReadStream())
                {
                    var model = new ZTCorporateIdentityLogoSaveRequestModel
                    {
                        FileContentType = vm.File.ContentType,
                        FileContent = stream
                    };

                    _ZTCorporateIdentityLogoSaveHandler.SaveCustomDeviceUploadLogo(model);
                }

                // Reinitialization happens only after a save that did not throw; a failed save
                // jumps to the catch and skips it.
                InitZW();

                return RedirectToAction(nameof(Index));
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Firmenlogo kann nicht gespeichert werden.", ex);
                ModelState.AddModelError("", ex.Message);
                // The posted model carries no existence flag, so it is read again before the view
                // is shown once more.
                var current = _ZTCorporateIdentityLogoGetHandler.GetFilePath();
                vm.ExistsUploadedFile = current.File.Exists;
                return View(vm);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Delete()
        {
            try
            {
                // Errors here are only logged. The user is redirected in every case and sees no
                // message, and InitZW runs only when deletion did not throw.
                _ZTCorporateIdentityLogoDeleteHandler.DeleteCustomDeviceUploadLogo(true);
                InitZW();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAError("Firmenlogo kann nicht gelöscht werden.", ex);
            }

            return RedirectToAction(nameof(Index));
        }

        private void InitZW()
        {
            _ZWMBusinessService.Init();
        }
    }
}
