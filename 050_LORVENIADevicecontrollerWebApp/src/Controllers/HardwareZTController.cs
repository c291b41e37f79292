/*
 * Web pages to view, start, stop and restart the time-recording service resolved from the Unity
 * container. Each page render asks the service whether it is running and builds the overview model
 * from that flag, so the page shows the state read after the command ran. Start, Stop and Restart
 * are POST actions that require an antiforgery token. When a business-layer error occurs, they
 * redirect to Index, which reads the state again. Restart can instead send the user back to the
 * time-recording dashboard when the request came from its panel.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class HardwareZTController : Controller
    {
        #region Fields

        private static readonly log4net.ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        private readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.IZeiterfassungscontrollerService _ZeiterfassungscontrollerService;

        #endregion Fields

        #region Properties

        #endregion

        #region Construction and Destruction

        public HardwareZTController()
        {
            // The service is resolved once per controller instance. A null result from the
            // container aborts construction with ArgumentNullException, so every action can use
            // the field without null checks.
            _ZeiterfassungscontrollerService = UnityConfigWebApp.GetConfiguredContainer().Resolve<LORVENIA.Interfaces.BusinessLayer.Interfaces.IZeiterfassungscontrollerService>() ?? throw new ArgumentNullException("zeiterfassungscontrollerService");
        }

        #endregion

        #region Actions

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1508:Avoid dead conditional code", Justification = "Switch/Case etc.")]
        public IActionResult Index()
        {
            try
            {
                HardwareZTUebersichtViewModel vm = CreateUebersichtViewModel();

                return View(vm);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException bex)
            {
                // If building the overview fails with a business-layer exception, the message
                // becomes a model error over a default overview model, so the page still renders.
                ModelState.AddModelError("", bex.Message);
                HardwareZTUebersichtViewModel vm = HardwareZTUebersichtViewModel.Create();
                return View(vm);
            }
        }

        [HttpPost()]
        [ValidateAntiForgeryToken]
        public IActionResult Start()
        {
            try
            {
                _logger.LORVENIAInfo("Zeiterfassung.Start ...");
                // Start is only issued when the service is not already running, so a second press
                // does not call Start again.
                if (!_ZeiterfassungscontrollerService.IsRunning())
                {
                    _ZeiterfassungscontrollerService.Start();
                }

                HardwareZTUebersichtViewModel vm = CreateUebersichtViewModel();
                return View("Index", vm);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException bex)
            {
                ModelState.AddModelError("", bex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged as fatal and swallowed; the redirect below then
                // shows the current state.
                _logger.Fatal("Start.", ex);
            }
            return RedirectToAction(nameof(Index));
        }

        [HttpPost()]
        [ValidateAntiForgeryToken]
        public IActionResult Stop()
        {
            try
            {
                _logger.LORVENIAWarn("Zeiterfassung.Stop ...");
                // Unlike Start, Stop is issued without checking the running flag. Only
                // business-layer exceptions are caught here; others propagate to the framework.
                _ZeiterfassungscontrollerService.Stop();
                HardwareZTUebersichtViewModel vm = CreateUebersichtViewModel();
                return View("Index", vm);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException bex)
            {
                ModelState.AddModelError("", bex.Message);
                return RedirectToAction(nameof(Index));
            }
        }

        [HttpPost()]
        [ValidateAntiForgeryToken]
        public IActionResult Restart(bool? requestFromPanel = false)
        {
            try
            {
                _logger.LORVENIAWarn("Zeiterfassung.Restart ...");
                // Stop runs before Start. If Stop throws, Start is skipped, and the handlers below
                // still lead to a redirect.
                _ZeiterfassungscontrollerService.Stop();
                _ZeiterfassungscontrollerService.Start();
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException bex)
            {
                ModelState.AddModelError("", bex.Message);
            }
            catch (Exception ex)
            {
                _logger.Fatal("", ex);
            }
            // A null flag counts as false, so only an explicit true returns to the time-recording
            // dashboard; otherwise the hardware overview is shown.
            if (requestFromPanel.GetValueOrDefault())
            {
                return RedirectToAction(nameof(HomeZeiterfassungscontrollerController.Index), "HomeZeiterfassungscontroller");
            }

            return RedirectToAction(nameof(Index));
        }

        #endregion Actions

        #region NonActions

        /// <summary>
        /// Reads the running flag at the moment of the call. Index, Start and Stop all build their
        /// model here, so the shown state follows the last command.
        /// </summary>
        private HardwareZTUebersichtViewModel CreateUebersichtViewModel()
        {
            bool isRunning = _ZeiterfassungscontrollerService.IsRunning();
            return HardwareZTUebersichtViewModel.Create(isRunning);
        }

        #endregion NonActions
    }
}
