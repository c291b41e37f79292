/*
 * Serves the device's system information pages and endpoints. The constructor resolves four
 * services from the configured Unity container and throws ArgumentNullException if any resolves to
 * null. The actions then read system info, patches, certificates and the system version from those
 * services. Index renders the full page, and the two overview actions return partial views that
 * fall back to an empty model plus a model error when the service call throws. GetSystemInfo
 * returns a reduced JSON model, or 403 while the base service is not running, and GetIsAvailable
 * and GetSystemStatus return fixed status codes.
 */
using System;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models.SystemInfo;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    /// <summary>Controller für Systeminformationen.</summary>
    public class AboutController : Controller
    {
        /// <summary>
        /// Static, so every controller instance shares one logger, named by the web-app logger
        /// constant and bound to the entry assembly's repository.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        private readonly ISystemInfoService _SystemInfoService;
        private readonly IDevicecontrollerBaseService _DevicecontrollerBaseService;
        private readonly ISystemImageService _SystemImageService;
        private readonly Interfaces.BusinessLayer.Interfaces.Handlers.ISystemversionGetHandler _SystemversionGetHandler;

        /// <summary>Initializes a new instance of the <see cref="AboutController" /> class.</summary>
        public AboutController()
        {
            // Services are pulled from the container rather than injected, so a missing
            // registration surfaces when the controller is constructed for a request.
            ISystemInfoService systemInfoService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemInfoService>();
            _SystemInfoService = systemInfoService ?? throw new ArgumentNullException("systemInfoService");
            IDevicecontrollerBaseService devicecontrollerBaseService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDevicecontrollerBaseService>();
            _DevicecontrollerBaseService = devicecontrollerBaseService ?? throw new ArgumentNullException("devicecontrollerBaseService");
            ISystemImageService systemImageService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISystemImageService>();
            _SystemImageService = systemImageService ?? throw new ArgumentNullException("systemImageService");
            Interfaces.BusinessLayer.Interfaces.Handlers.ISystemversionGetHandler systemversionGetHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<Interfaces.BusinessLayer.Interfaces.Handlers.ISystemversionGetHandler>();
            _SystemversionGetHandler = systemversionGetHandler ?? throw new ArgumentNullException("systemversionGetHandler");
        }

        public IActionResult Index()
        {
            // All four reads happen before the view model is built, and an exception from any of
            // them is not caught here and leaves the action.
            var systemInfo = _SystemInfoService.GetSystemInfo();
            var systempatches = _SystemImageService.GetAllSystemPatches();
            var certificates = _SystemImageService.GetAllSystemCertificates();
            var systemversion = _SystemversionGetHandler.Get();

            var viewModel = SystemInfoViewModel.Create(systemInfo, systempatches, certificates, systemversion, false); ;
            return View(viewModel);
        }

        /// <summary>
        /// Gets HttpGet an User Agent mit Statuscode 501.
        /// </summary>
        /// <returns>IActionResult.</returns>
        [Obsolete]
        public IActionResult GetSystemStatus()
        {
            if (_logger.IsDebugEnabled) { _logger.DebugFormat("Request GetSystemStatus erhalten..."); }

            try
            {
                // Always answers 501 Not Implemented, and no status is computed.
                return StatusCode(501);
            }
            catch (Exception ex)
            {
                _logger.Fatal(ex);
                return StatusCode(400);
            }
        }

        /// <summary>Von ZUPAS benutzt.</summary>
        [Obsolete("Use DataHub")]
        public IActionResult GetSystemInfo()
        {
            if (_SystemInfoService == null)
            {
                throw new NullReferenceException("_SystemInfoService");
            }
            // The base service is checked first, so callers get 403 whenever it is not running,
            // before any system data is read.
            if (!_DevicecontrollerBaseService.IsRunning())
            {
                string info = $"AboutController. Forbidden. DevicecontrollerBaseService not running.";
                _logger.Warn(info);
                return StatusCode(403);
            }

            _logger.LORVENIADebug($"AboutController. Request GetSystemInfo erhalten...");

            try
            {
                var systemInfo = _SystemInfoService.GetSystemInfo();
                // Only firmware version, device type, manufacturer info and serial number are
                // mapped into the transfer model, and IsRsaKeyUsed is set to true for every
                // response.
                var resultvalue = new RENBETIX.Extensions.ZK.Abstracts.Models.TCSystemInfoModel();

                resultvalue.FirmwareVersion = systemInfo.FirmwareVersion;
                // A null DeviceIdentity throws here, and the catch below turns that into a 400.
                resultvalue.GeraeteTyp = systemInfo.DeviceIdentity.DeviceType;
                resultvalue.Hersteller = systemInfo.HerstellerInfo;
                resultvalue.SerienNummer = systemInfo.DeviceIdentity.SerialNumber;
                resultvalue.IsRsaKeyUsed = true;

                _logger.LORVENIADebug($"AboutController. Request GetSystemInfo beendet.");

                return new JsonResult(resultvalue);
            }
            catch (Exception ex)
            {
                _logger.Fatal("AboutController", ex);
                return StatusCode(400);
            }
        }

        /// <summary>
        /// Von ZW benutzt.
        /// </summary>
        /// <returns></returns>
        public StatusCodeResult GetIsAvailable()
        {
            // Returns 200 without touching any service, so it only shows that the web app answers
            // requests.
            return StatusCode(200);
        }

        public IActionResult SystempatchUebersicht(bool showAll)
        {
            try
            {
                var systemprofile = _SystemInfoService.GetSystemInfo();
                // The patch list is combined with the image version from the system info, and
                // showAll is forwarded unchanged to the view model factory.
                var viewModel = SystempatchUebersichtViewModel.CreateFromModel(_SystemImageService.GetAllSystemPatches(), systemprofile.SystemImageVersion, showAll);
                return PartialView(viewModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("SystempatchUebersicht", ex);
                // On failure the partial still renders, with an empty model and the exception
                // message added under the empty key as a model-wide error.
                var viewModel = SystempatchUebersichtViewModel.Create();
                ModelState.AddModelError("", ex.Message);
                return PartialView(viewModel);
            }
        }

        public IActionResult SystemCertificatesUebersicht(bool showAll)
        {
            try
            {
                // Follows the same pattern as the patch overview but needs only the certificate
                // list, not the system info.
                var viewModel = SystemCertificatesUebersichtViewModel.CreateFromModel(_SystemImageService.GetAllSystemCertificates(), showAll);
                return PartialView(viewModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("SystemCertificatesUebersicht", ex);
                var viewModel = SystemCertificatesUebersichtViewModel.Create();
                ModelState.AddModelError("", ex.Message);
                return PartialView(viewModel);
            }
        }
    }
}
