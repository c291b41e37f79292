/*
 * Shows the factory-reset page and carries out the reset. The GET action passes the caller's admin
 * flag and the reset preconditions to the view. The POST action, for admins only, stops the device
 * controller lifecycle, resets the device, starts a reboot and redirects to the Reboot page at the
 * factory-default host. Any failure after the stop restarts the lifecycle.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Extensions.Models;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class ResetFactoryDefaultController : Controller
    {
        private readonly IDeviceControllerLifecycle _DeviceControllerLifecycle;
        private readonly IRebootService _RebootService;
        private readonly IFactoryDefaultService _FactoryDefaultService;

        static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        /// <summary>
        /// The lifecycle comes from the framework's constructor injection, while the reboot and
        /// factory-default services are resolved from Unity. Setup then ties the reboot service to
        /// that same lifecycle each time the controller is constructed.
        /// </summary>
        public ResetFactoryDefaultController(IDeviceControllerLifecycle deviceControllerLifecycle)
        {
            var rebootService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IRebootService>();
            var factoryDefaultService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IFactoryDefaultService>();

            _DeviceControllerLifecycle = deviceControllerLifecycle ?? throw new ArgumentNullException(nameof(deviceControllerLifecycle));
            _RebootService = rebootService ?? throw new ArgumentNullException(nameof(rebootService));
            _FactoryDefaultService = factoryDefaultService ?? throw new ArgumentNullException(nameof(factoryDefaultService));

            _RebootService.Setup(deviceControllerLifecycle);
        }

        public IActionResult Index()
        {
            // Casts the user to AuthPrincipal; a principal of another type makes the cast throw
            // InvalidCastException.
            var isAdmin = ((AuthPrincipal)HttpContext.User).IsInRole(Interfaces.BusinessLayer.Interfaces.Enums.EnumRole.Admin);
            var restTypes = _FactoryDefaultService.GetFactoryDefaultResetPreconditions();

            ResetFactoryDefaultViewModel viewModel = ResetFactoryDefaultViewModel.Create(isAdmin, restTypes);
             
            return View(viewModel);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Index(ResetFactoryDefaultViewModel vm)
        {
            // The admin check is repeated on the server, so a non-admin POST gets 403 before the
            // lifecycle is touched.
            if (!((AuthPrincipal)HttpContext.User).IsInRole(Interfaces.BusinessLayer.Interfaces.Enums.EnumRole.Admin))
                return StatusCode(StatusCodes.Status403Forbidden);

            try
            {
                // Order matters: the lifecycle is stopped before the reset changes the device, and
                // the reboot is requested only after the reset returns.
                _DeviceControllerLifecycle.Stop(nameof(ResetFactoryDefaultController));
                _FactoryDefaultService.SetDeviceToFactoryDefault();

                _RebootService.Reboot(GetType().Name);

                // Sends the browser to the Reboot action of RebootController, with a main page URL
                // built from the current scheme and the factory-default host.
                return RedirectToAction("Reboot", "Reboot", new { mainpageUrl = RenbetixHttpContext.BuildUrlwithCurrentScheme(Globals.WebAppGlobalConsts.FactoryDefaultHost) });
            }
            catch (BusinessLayerException ex)
            {
                // The reset failed: the stopped controller lifecycle runs again.
                _DeviceControllerLifecycle.Start();
                ModelState.AddModelError("", ex.Message);
                return View(vm);
            }
            catch
            {
                // Any other exception also restarts the lifecycle, and the bare throw then
                // rethrows it with its original stack trace.
                _DeviceControllerLifecycle.Start();
                throw;
            }
        }

    }
}
