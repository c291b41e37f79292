/*
 * Provides list, create, edit, delete, import and export pages for permission profiles through the
 * permission-management service, with the entrance service also resolved from the Unity container.
 * The list, edit and delete pages pair each profile with the entrances of the standard
 * door-controller profile. The POST actions convert the posted view model to a model, call the
 * service and redirect to Index on success. Where an action catches an exception, it re-renders a
 * view with the exception message as a model-wide error instead of letting it propagate. Import
 * and export exchange the profile data as UTF-8 text.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    /// <summary>
    /// Controller für BerechtigungsManagement aka. GALSALIX
    /// </summary>
    public class BerechtigungsManagementController : Controller
    {
        private readonly IBerechtigungsManagementService _GALSALIXService;
        private readonly IEingangService _EingangService;

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        /// <summary>
        /// Initializes a new instance of <see cref="BerechtigungsManagementController"/> class.
        /// </summary>
        public BerechtigungsManagementController()
        {
            _GALSALIXService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IBerechtigungsManagementService>() ?? throw new ArgumentNullException("_GALSALIXService");
            // The exception names _GALSALIXService although this line resolves the entrance service.
            _EingangService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEingangService>() ?? throw new ArgumentNullException("_GALSALIXService");
        }

        [HttpGet]
        public IActionResult Index()
        {
            try
            {
                // The standard entrances are loaded once and reused for every profile in the list.
                var profile = _GALSALIXService.GetAll();
                var standardEingaenge = _GALSALIXService.GetAllEingaengeForStandardProfilTuerController();
                // Select is lazy, so CreateFromModel runs when the view enumerates the sequence,
                // after this method has returned.
                var viewModels = profile.Select(x => GALSALIXViewModel.CreateFromModel(x, standardEingaenge));
                return View(viewModels);
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                // An empty sequence keeps the view's model non-null when loading fails.
                return View(Enumerable.Empty<GALSALIXViewModel>());
            }
        }

        [HttpGet]
        public IActionResult Create()
        {
            // A new profile starts with the standard profile's entrances, and exceptions in this
            // action are not caught.
            var createDeviceViewModel = GALSALIXViewModel.Create(_GALSALIXService.GetAllEingaengeForStandardProfilTuerController());
            return View(createDeviceViewModel);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Create(GALSALIXViewModel createViewModel)
        {
            try
            {
                // ToModel runs inside the try, so conversion errors are shown on the form just
                // like service errors.
                var model = createViewModel.ToModel();
                _GALSALIXService.Add(model);
                return RedirectToAction(nameof(Index));
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                return View(createViewModel);
            }
        }

        [HttpGet]
        public IActionResult Edit(Guid id)
        {
            try
            {
                var model = _GALSALIXService.Get(id);
                var standardEingaenge = _GALSALIXService.GetAllEingaengeForStandardProfilTuerController();
                // An unknown id yields a blank profile view model plus a not-found error, not a
                // 404.
                if (model == null)
                {
                    ModelState.AddModelError("", LORVENIA.Devicecontroller.WebApp.Resources.WebAppText.GALSALIX_Error_TransponderNotFound);
                    return View(GALSALIXViewModel.Create(standardEingaenge));
                }

                var editViewModel = GALSALIXViewModel.CreateFromModel(model, standardEingaenge);
                return View(editViewModel);
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                // When a lookup throws, the entrance list is not available, so the view model is
                // built from an empty entrance array.
                return View(GALSALIXViewModel.Create(new EingangModel[0]));
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(GALSALIXViewModel editViewModel)
        {
            try
            {
                var model = editViewModel.ToModel();
                _GALSALIXService.Edit(model);
                return RedirectToAction(nameof(Index));
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                return View(editViewModel);
            }
        }

        [HttpGet]
        public IActionResult Delete(Guid id)
        {
            try
            {
                // Mirrors the Edit GET, so the confirmation page shows the profile's data before
                // the POST deletes it.
                var model = _GALSALIXService.Get(id);
                var standardEingaenge = _GALSALIXService.GetAllEingaengeForStandardProfilTuerController();
                if (model == null)
                {
                    ModelState.AddModelError("", LORVENIA.Devicecontroller.WebApp.Resources.WebAppText.GALSALIX_Error_TransponderNotFound);
                    return View(GALSALIXViewModel.Create(standardEingaenge));
                }

                var deleteViewModel = GALSALIXViewModel.CreateFromModel(model, standardEingaenge);
                return View(deleteViewModel);
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                return View(GALSALIXViewModel.Create(new EingangModel[0]));
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Delete(GALSALIXViewModel deleteViewModel)
        {
            try
            {
                // Only the Id of the posted view model is used, and its other fields are ignored.
                _GALSALIXService.Delete(deleteViewModel.Id);
                return RedirectToAction(nameof(Index));
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                return View(deleteViewModel);
            }
        }

        [HttpGet]
        public IActionResult Import()
        {
            return View(new TransponderImportViewModel());
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Import(TransponderImportViewModel importViewModel)
        {
            try
            {
                using (var ms = new System.IO.MemoryStream())
                {
                    // The whole uploaded file is buffered in memory before decoding, and a missing
                    // File throws and is reported as a model error.
                    importViewModel.File.CopyTo(ms);
                    // The bytes are decoded as UTF-8, and the service receives the full content as
                    // one string.
                    var text = Encoding.UTF8.GetString(ms.ToArray());
                    _GALSALIXService.Import(text);
                    return RedirectToAction(nameof(Index));
                }
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                return View(importViewModel);
            }
        }

        public IActionResult Export()
        {
            return View();
        }

        public IActionResult GetExportFile()
        {
            try
            {
                var text = _GALSALIXService.Export();
                var bytes = Encoding.UTF8.GetBytes(text);
                // The export is served as a plain-text download named transponder.txt.
                return File(bytes, "text/plain", "transponder.txt");
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                // The Export view is named explicitly, because the default view for this action
                // would be GetExportFile.
                return View("Export");
            }
        }
    }
}
