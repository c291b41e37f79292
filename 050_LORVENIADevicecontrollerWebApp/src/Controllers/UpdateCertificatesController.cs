/*
 * Runs the page for a certificate update. Index lists the files prepared for the update.
 * StartUpdate runs the update and shows Index again with the outcome. DeleteFiles removes the
 * directory of prepared files. The private helper pairs an outcome flag with a freshly read file
 * list; a null flag means no update has run in this request, so Index shows no outcome. Failures
 * are logged as fatal and their message is shown on Index.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class UpdateCertificatesController : Controller
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameWebApp);

        private readonly IUpdateCertificatesService _UpdateCertificatesService;

        public UpdateCertificatesController()
        {
            var updateCertificatesService = UnityConfigWebApp
                                                .GetConfiguredContainer()
                                                .Resolve<IUpdateCertificatesService>();

            // A null result from the container throws with the local variable's name.
            _UpdateCertificatesService = updateCertificatesService ?? throw new ArgumentNullException(nameof(updateCertificatesService));
        }

        [HttpGet]
        public IActionResult Index()
        {
            try
            {
                var viewModel = CreateViewModel();
                return View(viewModel);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("UpdateCertificates.Index Fehler", e);
                ModelState.AddModelError("", e.Message);
                // The parameterless Create renders the page without a file list, since reading the
                // files may be what failed.
                var viewModel = UpdateCertificatesViewModel.Create();
                return View(viewModel);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult StartUpdate()
        {
            try
            {
                // The service reports success as a bool, which reaches the view through the
                // helper.
                var isSuccssfulExecution = _UpdateCertificatesService.StartUpdate();

                var viewModel = CreateViewModel(isSuccssfulExecution);
                // Index is rendered directly instead of redirected to, so the outcome can be
                // shown. A browser refresh repeats this POST.
                return View("Index", viewModel);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("UpdateCertificates.StartUpdate Fehler", e);
                ModelState.AddModelError("", e.Message);
                // Create(false, null) reports a failed run without calling the service again for
                // the file list.
                var viewModel = UpdateCertificatesViewModel.Create(false, null);
                return View("Index", viewModel);
            }
        }



        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult DeleteFiles()
        {
            try
            {
                _UpdateCertificatesService.DeletePreparedFilesDirectory();
                // The redirect makes Index read the now-changed file list again.
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("UpdateCertificates.DeleteFiles Fehler", e);
                ModelState.AddModelError("", e.Message);
                var viewModel = UpdateCertificatesViewModel.Create();
                return View("Index", viewModel);
            }
        }

        private UpdateCertificatesViewModel CreateViewModel(bool? isExecutedSuccessful = null)
        {
            // isExecutedSuccessful is null from Index, or true or false after StartUpdate. The
            // file list is always read again from the service.
            var vorbereiteteDateien = _UpdateCertificatesService.GetAllPreparedFiles();
            return UpdateCertificatesViewModel.Create(isExecutedSuccessful, vorbereiteteDateien);
        }
    }
}
