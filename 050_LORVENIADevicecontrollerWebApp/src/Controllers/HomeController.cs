/*
 * Entry point that picks which dashboard the device shows from what the identity service reports,
 * plus the error pages. Index checks time recording before the door controller, so a device
 * reporting both lands on the time-recording dashboard. With neither available, or on any
 * exception, the user is sent to the identity error page.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using log4net;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;
using ZK.Client;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class HomeController : Controller
    {
        #region  Construction and Destruction

        public HomeController()
        {
            // A null result from the container aborts construction with ArgumentNullException.
            _DeviceIdentityService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>() ?? throw new ArgumentNullException("deviceIdentityService");
        }

        #endregion  Construction and Destruction

        #region Fields

        protected static readonly log4net.ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
        private readonly IDeviceIdentityService _DeviceIdentityService;

        #endregion Fields

        #region Actions

        /// <summary>
        /// Open to anonymous users and never cached, so each failure shows the id of its own
        /// request.
        /// </summary>
        [AllowAnonymous]
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            ErrorViewModel vm = new()
            {
                RequestId = System.Diagnostics.Activity.Current?.Id ?? HttpContext.TraceIdentifier,
                OperationName = System.Diagnostics.Activity.Current?.OperationName,
            };
            return View(vm);
        }

        public IActionResult ErrorIdentity()
        {
            return View();
        }

        public IActionResult Index()
        {
            string? redirectControllerName = null;
            try
            {
                if (_DeviceIdentityService.IsZTAvailable())
                {
                    redirectControllerName = "HomeZeiterfassungscontroller";
                }
                else if (_DeviceIdentityService.IsTCAvailable())
                {
                    redirectControllerName = "HomeTuercontroller";
                }

                if (!string.IsNullOrWhiteSpace(redirectControllerName))
                {
                    _logger.LORVENIADebug("HomeController Redirect to '{0}'", redirectControllerName);
                    // nameof only yields the string Index, so this targets the Index action of
                    // whichever controller was chosen above.
                    return RedirectToAction(nameof(HomeTuercontrollerController.Index), redirectControllerName);
                }
                else
                {
                    // Reached when neither availability check succeeds; execution falls through to
                    // the identity error page.
                    _logger.LORVENIAError("HomeController redirectControllerName null or empty");
                }
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("HomeController", ex);
            }

            return RedirectToAction(nameof(ErrorIdentity));
        }
        #endregion Actions
    }
}
