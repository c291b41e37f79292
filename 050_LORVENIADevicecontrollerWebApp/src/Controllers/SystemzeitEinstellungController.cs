/*
 * Shows the device's system time settings and changes them: the time server, the time zone, and a
 * manually entered date and time. Index loads the current settings from ISystemzeitService. Each
 * POST action sets one value and redirects to Index on success. The POST actions catch only
 * BusinessLayerException; for that exception they reload the current settings and show the message
 * on Index, and any other exception propagates. Index catches every exception and logs it.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class SystemzeitEinstellungController : Controller
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameWebApp);


        private readonly ISystemzeitService _SystemzeitService;

        public SystemzeitEinstellungController()
        {
            // The service comes from the Unity container. A null result throws.
            _SystemzeitService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemzeitService>()
                                 ?? throw new ArgumentNullException(nameof(_SystemzeitService));
        }

        public IActionResult Index()
        {
            try
            {
                var viewModel = SystemzeitEinstellungViewModel.Create(_SystemzeitService.GetAktSystemzeitEinstellung());
                return View(viewModel);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("SystemzeitEinstellung Index", e);
                // A plain new view model is used with no service data, because the read from the
                // service is what may have failed.
                var viewModel = new SystemzeitEinstellungViewModel();
                ModelState.AddModelError(string.Empty, e.Message);
                return View("Index", viewModel);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult EditZeitserver(SystemzeitEinstellungViewModel vm)
        {
            try
            {
                // Only the Zeitserver field of the posted form is used. The other posted fields
                // are ignored.
                _SystemzeitService.SetZeitserver(vm.Zeitserver);
            }
            catch (BusinessLayerException e)
            {
                // The form is reloaded from the service rather than from the posted vm, so it
                // shows the stored state and not the rejected input.
                vm = SystemzeitEinstellungViewModel.Create(_SystemzeitService.GetAktSystemzeitEinstellung());
                ModelState.AddModelError(string.Empty, e.Message);
                return View("Index", vm);
            }

            return RedirectToAction("Index");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult EditZeitzone(SystemzeitEinstellungViewModel vm)
        {
            try
            {
                // Only TimeZoneInfoId is taken from the post.
                _SystemzeitService.SetTimezone(vm.TimeZoneInfoId);
            }
            catch (BusinessLayerException e)
            {
                vm = SystemzeitEinstellungViewModel.Create(_SystemzeitService.GetAktSystemzeitEinstellung());
                ModelState.AddModelError(string.Empty, e.Message);
                return View("Index", vm);
            }

            return RedirectToAction("Index");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult EditDatumZeit(SystemzeitEinstellungViewModel vm)
        {
            try
            {
                // Parse ist cultureabhängig.
                // Input type="datetime-local" requires format of RFC 3339 section. 5.6, such as 2007-07-12T05:34
                if (DateTime.TryParse(vm.ManuellDatumZeit, out DateTime dtDatumZeit))
                {
                    // A datetime-local value such as 2007-07-12T05:34 has no offset, so the parsed
                    // DateTime has Kind Unspecified and is passed on that way.
                    _SystemzeitService.SetTime(dtDatumZeit);
                    return RedirectToAction("Index");
                }

                // This path is reached when TryParse returns false, for example for an empty or
                // null field. It shows the localized format message instead of an exception text.
                vm = SystemzeitEinstellungViewModel.Create(_SystemzeitService.GetAktSystemzeitEinstellung());
                ModelState.AddModelError(
                    string.Empty, WebAppText.SystemzeitEinstellung_EditDatumZeit_FormatException_Validation);
                    
                return View("Index", vm);
            }
            catch (BusinessLayerException e)
            {
                // A BusinessLayerException from SetTime is handled like a parse failure: the
                // settings are reloaded and the message is shown.
                vm = SystemzeitEinstellungViewModel.Create(_SystemzeitService.GetAktSystemzeitEinstellung());
                ModelState.AddModelError(string.Empty, e.Message);
                return View("Index", vm);
            }
        }
    }
}
