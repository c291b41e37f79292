/*
 * Page for viewing, changing and factory-resetting the device hostname through the hostname UI
 * service. Successful posts redirect to the GET Edit action so that reloading the page does not
 * resend the form. All three actions opt out of response caching. Failures are logged as fatal and
 * shown as model errors on the Edit view.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class HostnameController : Controller
    {
        #region Fields

        private static readonly log4net.ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
        private readonly IHostnameUIService _HostnameUIService;

        #endregion Fields

        #region Construction and Destruction

        public HostnameController()
        {
            // A null result from the container aborts construction with ArgumentNullException.
            _HostnameUIService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHostnameUIService>() ?? throw new ArgumentNullException(nameof(_HostnameUIService));
        }

        #endregion Construction and Destruction

        #region Actions

        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult Edit()
        {
            try
            {
                var model = _HostnameUIService.Get();
                HostnameViewModel vm = HostnameViewModel.Create(model);
                return View(vm);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("HostnameController.Edit", ex);
                // On failure an empty model is shown together with the error message.
                HostnameViewModel vm = HostnameViewModel.Create();
                ModelState.AddModelError("", ex.Message);
                return View(vm);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult Edit(HostnameViewModel viewModel)
        {
            try
            {
                // The posted view model is mapped to the business HostnameModel with the shared
                // mapper before it is saved.
                var model = MapConfigWebApp.GetMapper().Map<HostnameViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.HostnameModel>(viewModel);
                _HostnameUIService.Edit(model);
                return RedirectToAction(nameof(Edit));
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("HostnameController.Edit", ex);
                ModelState.AddModelError("", ex.Message);
                // The submitted input is shown again so the user can correct it.
                return View(viewModel);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult Reset()
        {
            try
            {
                _HostnameUIService.FactoryReset();
                return RedirectToAction(nameof(Edit));
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("HostnameController.Reset", ex);
                // After a failed reset the current hostname is read again so the Edit view shows
                // it with the error.
                HostnameViewModel vm = HostnameViewModel.Create(_HostnameUIService.Get());
                ModelState.AddModelError("", ex.Message);
                return View(nameof(Edit), vm);
            }
        }

        #endregion Actions
    }
}
