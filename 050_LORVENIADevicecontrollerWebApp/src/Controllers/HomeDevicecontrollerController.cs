/*
 * Abstract base for the device dashboards, holding the network monitor service the derived
 * dashboards share. Its Refresh action rebuilds the dashboard model through the derived
 * CreateViewModel and renders it with the Index view. Derived controllers supply Index and the
 * model builder.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    #region Fields

    public abstract class HomeDevicecontrollerController : Controller
    {
        #region Fields

        protected static readonly log4net.ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        protected readonly LORVENIA.Interfaces.BusinessLayer.Interfaces.INetworkMonitorService _NetworkMonitorService;

        #endregion Fields

        #region Actions

        [HttpPost()]
        [ValidateAntiForgeryToken]
        public IActionResult Refresh()
        {
            try
            {
                _logger.LORVENIADebug("Refresh Dashboard ...");
                // Asks for the base model type. The derived builder creates its own model, which
                // the generic constraint forces to derive from HomeDevicecontrollerViewModel, so
                // the as-cast keeps it.
                var vm = CreateViewModel<HomeDevicecontrollerViewModel>();
                return View(nameof(Index), vm);
            }
            catch (RENBETIX.Core.BusinessLayer.BusinessLayerException bex)
            {
                // Only business-layer exceptions are caught; the model error is added and then the
                // user is redirected to Index.
                ModelState.AddModelError("", bex.Message);
                return RedirectToAction(nameof(Index));
            }
        }

        #endregion Actions

        #region Abstracts

        public abstract IActionResult Index();

        #endregion Abstracts

        #region NonActions

        /// <summary>
        /// Each call builds a fresh model from the current service state.
        /// </summary>
        [NonAction()]
        protected abstract T CreateViewModel<T>() where T : HomeDevicecontrollerViewModel;

        #endregion NonActions

        #region Construction and Destruction

        public HomeDevicecontrollerController()
        {
            // A null result from the container aborts construction with ArgumentNullException.
            _NetworkMonitorService = UnityConfigWebApp.GetConfiguredContainer().Resolve<LORVENIA.Interfaces.BusinessLayer.Interfaces.INetworkMonitorService>() ?? throw new ArgumentNullException("networkMonitorService");
        }

        #endregion Construction and Destruction
    }

    #endregion Fields
}
