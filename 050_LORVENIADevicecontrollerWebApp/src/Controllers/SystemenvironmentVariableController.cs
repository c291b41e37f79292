/*
 * Provides list, create, edit and delete pages for system environment variables, identified by
 * name and backed by one service from the Unity container. GET actions load either one variable by
 * name or the whole list. POST actions turn the posted view model into a
 * SystemenvironmentVariableModel with WriteModel, call Add, Edit or Delete, and redirect to Index
 * on success. Failures are logged as fatal and their message is added to ModelState. A failed GET
 * falls back to the overview, and a failed POST shows the submitted form again. Every full list
 * comes from the private helper, which reloads all variables.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class SystemenvironmentVariableController : Controller
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameWebApp);

        private readonly ISystemenvironmentVariableService _SysenvironmentVariableService;

        public SystemenvironmentVariableController()
        {
            // The controller is resolved once per instance. The ?? throws if the container returns
            // null.
            _SysenvironmentVariableService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemenvironmentVariableService>()
                                        ?? throw new ArgumentNullException(nameof(_SysenvironmentVariableService));
        }

        // =========================
        // Index
        // =========================

        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult Index()
        {
            try
            {
                // The list is read fresh on each call. The NoStore cache setting on this action
                // keeps a browser from serving a stored copy after a redirect from Edit, Create or
                // Delete.
                var result = CreateSystemenvironmentVariableUebersichtViewModel();
                return View(result);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemenvironmentVariableController.Index", e);
                // The fallback uses the parameterless Create, so the page renders without calling
                // the service again.
                var result = SystemenvironmentVariableUebersichtViewModel.Create();
                ModelState.AddModelError(string.Empty, e.Message);
                return View(result);
            }
        }

        // =========================
        // Edit (GET)
        // =========================

        public IActionResult Edit(string name)
        {
            try
            {
                // The name from the request goes straight to the service, and the result is
                // wrapped for the form.
                var viewModel = SystemenvironmentVariableViewModel.Create(_SysenvironmentVariableService.Get(name));
                return View(viewModel);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemenvironmentVariableController.Edit", e);
                // The Index view is rendered directly rather than redirected to, so the error
                // message shows above the list. The helper calls GetAll outside the try, so an
                // exception thrown here is not caught.
                var vm = CreateSystemenvironmentVariableUebersichtViewModel();
                ModelState.AddModelError(string.Empty, e.Message);
                return View("Index", vm);
            }
        }

        // =========================
        // Edit (POST)
        // =========================

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(SystemenvironmentVariableViewModel viewModel)
        {
            // The conversion runs before the try, so an exception from WriteModel is not caught
            // here. In Delete(POST) the same call is inside the try.
            SystemenvironmentVariableModel model = viewModel.WriteModel<SystemenvironmentVariableViewModel, SystemenvironmentVariableModel>(HttpContext);
            try
            {
                _SysenvironmentVariableService.Edit(model);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemenvironmentVariableController.Edit", e);
                ModelState.AddModelError(string.Empty, e.Message);
                // The posted view model is shown again, so the user's input stays in the form next
                // to the error.
                return View(viewModel);
            }
        }

        // =========================
        // Create (GET)
        // =========================

        public IActionResult Create()
        {
            try
            {
                // The empty view model gives the form its initial values.
                var viewModel = SystemenvironmentVariableViewModel.Create();
                return View(viewModel);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemenvironmentVariableController.Create", e);
                ModelState.AddModelError(string.Empty, e.Message);
                // ModelState lives only for one request, so this error does not reach the Index
                // page after the redirect. Only the log entry records it.
                return RedirectToAction("Index");
            }
        }

        // =========================
        // Create (POST)
        // =========================

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Create(SystemenvironmentVariableViewModel viewModel)
        {
            // As in Edit(POST), this conversion sits outside the try.
            SystemenvironmentVariableModel model = viewModel.WriteModel<SystemenvironmentVariableViewModel, SystemenvironmentVariableModel>(HttpContext);
            try
            {
                // A successful Add redirects, so a browser refresh of the list does not post the
                // form again.
                _SysenvironmentVariableService.Add(model);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemenvironmentVariableController.Create", e);
                ModelState.AddModelError(string.Empty, e.Message);
                return View(viewModel);
            }
        }

        // =========================
        // Delete (GET)
        // =========================

        public IActionResult Delete(string name)
        {
            try
            {
                // This is the same lookup as Edit(GET). It fills the delete confirmation page.
                var viewModel = SystemenvironmentVariableViewModel.Create(_SysenvironmentVariableService.Get(name));
                return View(viewModel);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemenvironmentVariableController.Delete", e);
                var vm = CreateSystemenvironmentVariableUebersichtViewModel();
                ModelState.AddModelError(string.Empty, e.Message);
                // The failure is shown on the overview list, as in Edit(GET).
                return View("Index", vm);
            }
        }

        // =========================
        // Delete (POST)
        // =========================

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Delete(SystemenvironmentVariableViewModel viewModel)
        {
            try
            {
                // Here the conversion is inside the try, so a WriteModel failure is logged and
                // shown like a service failure.
                var model = viewModel.WriteModel<SystemenvironmentVariableViewModel, SystemenvironmentVariableModel>(HttpContext);
                _SysenvironmentVariableService.Delete(model);
                return RedirectToAction("Index");
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemenvironmentVariableController.Delete", e);
                ModelState.AddModelError(string.Empty, e.Message);
                // The Delete confirmation view is shown again with the posted values.
                return View(viewModel);
            }
        }

        // =========================
        // Helpers
        // =========================

        private SystemenvironmentVariableUebersichtViewModel CreateSystemenvironmentVariableUebersichtViewModel()
        {
            // Every full-list view goes through this helper, so each call makes one GetAll request
            // to the service.
            return SystemenvironmentVariableUebersichtViewModel.Create(_SysenvironmentVariableService.GetAll());
        }
    }
}
