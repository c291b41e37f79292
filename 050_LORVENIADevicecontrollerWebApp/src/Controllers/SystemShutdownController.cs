/*
 * Shows a shutdown confirmation page and, on a form post, asks the shutdown service to shut the
 * system down. The constructor takes the service from the Unity container and then passes it the
 * injected lifecycle object through Setup, so the service is prepared before either action runs. A
 * failure in either action is logged as fatal and its message is shown on the Index page.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class SystemShutdownController : Controller
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameWebApp);

        private readonly ISystemShutdownService _ShutdownService;

        public SystemShutdownController(IDeviceControllerLifecycle deviceControllerLifecycle)
        {
            // Only the lifecycle argument comes from ASP.NET Core injection; the service itself is
            // resolved from the shared Unity container. If Resolve returns null, the ?? operator
            // throws.
            _ShutdownService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemShutdownService>()
                                ?? throw new ArgumentNullException(nameof(_ShutdownService));
            if (deviceControllerLifecycle == null)
                throw new ArgumentNullException(nameof(deviceControllerLifecycle));

            // Setup runs every time the controller is constructed, which ASP.NET Core does per
            // request by default. Shutdown relies on it having run first.
            _ShutdownService.Setup(deviceControllerLifecycle);
        }

        public IActionResult Index()
        {
            try
            {
                var viewModel = SystemShutdownViewModel.Create();
                return View(viewModel);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemShutdownController.Index", e);
                var viewModel = SystemShutdownViewModel.Create();
                ModelState.AddModelError(string.Empty, e.Message);
                return View(viewModel);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Shutdown()
        {
            try
            {
                // The caller text passed here is a fixed literal, so it is the same for every
                // request.
                _ShutdownService.Shutdown("User from WebApp");
                return View("Shutdown");
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemShutdownController.Shutdown", e);
                // A fresh view model is built for the failure case so that the error appears on
                // the confirmation page instead of the Shutdown view.
                var viewModel = SystemShutdownViewModel.Create();
                ModelState.AddModelError(string.Empty, e.Message);
                return View("Index", viewModel);
            }
        }
    }
}
