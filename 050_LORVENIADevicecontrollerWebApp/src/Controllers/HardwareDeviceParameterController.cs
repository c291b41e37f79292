/*
 * Serves one edit page for sending parameter strings to reader devices. The GET index lists the
 * devices whose IsReader flag is set. The POST collects up to three non-blank parameter fields
 * into one array, passes it to the parameter service, and renders the result with a freshly
 * fetched device list. The constructor resolves both services from the Unity container. Every
 * action renders the Edit view, even on failure, where the exception is logged as fatal and its
 * message is added as a model-level error.
 */
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Extensions;
using log4net;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    /// <inheritdoc />
    public class HardwareDeviceParameterController : Controller
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        private readonly IHardwareDeviceParameterService _HardwareDeviceParameterService;
        private readonly IDeviceIdentityService _DeviceIdentityService;

        /// <summary>
        /// Ctor.
        /// </summary>
        public HardwareDeviceParameterController()
        {
            // Each service is checked right after it is resolved. A null from the container
            // throws, so the controller is never built with a missing service.
            _HardwareDeviceParameterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IHardwareDeviceParameterService>();
            if (_HardwareDeviceParameterService == null)
            {
                throw new ArgumentNullException(nameof(_HardwareDeviceParameterService));
            }

            _DeviceIdentityService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>();
            if (_DeviceIdentityService == null)
            {
                throw new ArgumentNullException(nameof(_DeviceIdentityService));
            }
        }

        /// <summary>
        /// Action for the index page.
        /// </summary>
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult Index()
        {
            try
            {
                // There is no separate index view: the Edit view is reused and filled with the
                // reader devices only.
                var viewModel = HardwareDeviceParameterViewModel.Create(GetAllReaderDevices());
                return View("Edit", viewModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(HardwareDeviceParameterController) + " " + nameof(Index), ex);
                // Unlike the fallback in the POST action, no second device fetch is attempted
                // here. The view model is created from nulls.
                var editVm = HardwareDeviceParameterViewModel.Create(null, null);
                ModelState.AddModelError("", ex.Message);

                return View("Edit", editVm);
            }
        }


        /// <summary>
        /// Action (POST) for the update page.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult Edit(HardwareDeviceParameterViewModel editVm)
        {
            try
            {
                // Fields are added in the fixed order common, reader, security, and null or
                // whitespace values are skipped. For example, common "a", a blank reader and
                // security "b" give ["a", "b"].
                var parameterList = new List<string>();
                if (!string.IsNullOrWhiteSpace(editVm.ParameterCommon))
                {
                    parameterList.Add(editVm.ParameterCommon);
                }

                if (!string.IsNullOrWhiteSpace(editVm.ParameterReader))
                {
                    parameterList.Add(editVm.ParameterReader);
                }

                if (!string.IsNullOrWhiteSpace(editVm.ParameterSecurity))
                {
                    parameterList.Add(editVm.ParameterSecurity);
                }

                // If all three fields are blank, the service is not called, and the posted model
                // is shown again with a validation message.
                if (parameterList.Count <= 0)
                {
                    ModelState.AddModelError("", Resources.WebAppText.HardwareDeviceParameter_Edit_Error_NoParameters);
                    return View("Edit", editVm);
                }

                // Parameters is assigned after the conversion, so the filtered array replaces any
                // value the conversion left in it.
                var writeModel = editVm.WriteModel<HardwareDeviceParameterViewModel, HardwareDeviceParameterModel>(HttpContext);
                writeModel.Parameters = parameterList.ToArray();
                var setResult = _HardwareDeviceParameterService.Set(writeModel);

                // The device list is fetched again after the set call. The set result and the
                // posted view model are combined with it for display.
                var readModel = HardwareDeviceParameterViewModel.CreateFromViewModel(GetAllReaderDevices(), setResult, editVm);
                return View("Edit", readModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(nameof(Edit), ex);
                // The fallback fetches the devices again; if that fetch fails too, the edit page
                // renders with no devices.
                HardwareDeviceParameterDeviceModel[] devices = null;
                try
                {
                    devices = GetAllReaderDevices();
                }
                catch (Exception fetchEx)
                {
                    _logger.LORVENIAFatal(nameof(Edit), fetchEx);
                }
                // The posted values are dropped here. The view model is rebuilt from the device
                // list alone, which is null if the second fetch failed.
                editVm = HardwareDeviceParameterViewModel.Create(devices);
                ModelState.AddModelError("", ex.Message);
                return View("Edit", editVm);
            }
        }

        /// <summary>
        /// Liefert alle Reader-Geräte.
        /// </summary>
        /// <returns></returns>
        private HardwareDeviceParameterDeviceModel[] GetAllReaderDevices()
        {
            // All devices are fetched and then filtered in memory, so only those with IsReader
            // true are returned.
            return _HardwareDeviceParameterService.GetAllDevices().Where(d => d.IsReader).ToArray();
        }
    }
}
