/*
 * A controller that edits the device's user-interface style, including its icon collection. All
 * three services come from the Unity container in the constructor. The GET Edit and
 * CreateViewModel read the stored style and build the icon-collection drop-down. Which items
 * appear depends on whether the icon-library service returns a file. The POST Edit copies the
 * stored style into a request model, overlays the posted values, saves with EditByDevice and calls
 * SetUIStyle only when a model comes back. Reset clears the style for the posted Id, calls
 * SetUIStyle and reloads the form. The drop-down list is rebuilt every time the form is shown
 * again, because the posted view model only carries the selected IconCollection.
 */
using System;
using System.Collections.Generic;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class ZTUserInterfaceStyleParameterController : Controller
    {
        private readonly IUserInterfaceStyleParameterService _UserInterfaceParameterService;
        private readonly IZeiterfassungscontrollerService _ZeiterfassungscontrollerService;
        private readonly IZeiterfassungscontrollerIconLibService _ZeiterfassungscontrollerIconLibService;

        private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        /// <summary>
        /// The services are resolved from the shared container and checked for null, so the
        /// controller cannot be built without any of them.
        /// </summary>
        public ZTUserInterfaceStyleParameterController()
        {
            var userInterfaceParameterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IUserInterfaceStyleParameterService>();
            _UserInterfaceParameterService = userInterfaceParameterService ?? throw new ArgumentNullException(nameof(userInterfaceParameterService));

            var zeiterfassungscontrollerService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZeiterfassungscontrollerService>();
            _ZeiterfassungscontrollerService = zeiterfassungscontrollerService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerService));

            var zeiterfassungscontrollerIconLibService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZeiterfassungscontrollerIconLibService>();
            _ZeiterfassungscontrollerIconLibService = zeiterfassungscontrollerIconLibService ?? throw new ArgumentNullException(nameof(zeiterfassungscontrollerIconLibService));
        }


        public IActionResult Edit()
        {
            try
            {
                var ViewModel = CreateViewModel();
                return View("Edit", ViewModel);
            }
            catch (Exception ex)
            {
                // If the form cannot be built, the error is logged and the user is sent to the
                // Zeiterfassung index; the overview model goes along as route values.
                _logger.LORVENIAFatal("ZTUserInterfaceStyleParameterController", ex);
                var ViewModel = ZeiterfassungUebersichtViewModel.CreateViewModel();
                ModelState.AddModelError("", ex.Message + "  ");
                return RedirectToAction("Index", "Zeiterfassung", ViewModel);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(ZTUserInterfaceStyleParameterViewModel viewModel)
        {
            try
            {
                if (!ModelState.IsValid)
                {
                    // The drop-down items must be rebuilt before the form is shown again, with the
                    // posted IconCollection kept as the selected item.
                    viewModel.IconCollectionDropDownItems  = GetUIStyleIconCollectionDropDownItems(viewModel.IconCollection);
                    return View(viewModel);
                }

                // The stored style fills the request first; the page's members are mapped over it.
                var model = MapConfigWebApp.GetMapper().Map<Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.UserInterfaceStyleParameterEditByDeviceRequestModel>(_UserInterfaceParameterService.Get());
                MapConfigWebApp.GetMapper().Map(viewModel, model);
                // A non-null result counts as success; only then is SetUIStyle called. A null
                // result still redirects to the overview.
                var _model =_UserInterfaceParameterService.EditByDevice(model);
                if (_model != null)
                {
                    _ZeiterfassungscontrollerService.SetUIStyle();
                }

                return RedirectToAction("Index", "Zeiterfassung");
            }
            catch (Exception ex)
            {
                // On failure the posted values are kept and the drop-down is rebuilt, so the user
                // does not lose their changes.
                _logger.LORVENIAFatal("ZTUserInterfaceStyleParameterController", ex);
                ModelState.AddModelError("", ex.Message);
                viewModel.IconCollectionDropDownItems = GetUIStyleIconCollectionDropDownItems(viewModel.IconCollection);
                return View("Edit", viewModel);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Reset(ZTUserInterfaceStyleParameterViewModel viewModel)
        {
            try
            {
                // Only the posted Id is used; every other posted field is ignored by Reset.
                _UserInterfaceParameterService.Reset(viewModel.Id);
                // Unlike Edit, SetUIStyle runs after every Reset that does not throw, without
                // checking a result.
                _ZeiterfassungscontrollerService.SetUIStyle();
                // Redirecting to the GET Edit reloads the form from the stored style after the
                // reset.
                return RedirectToAction(nameof(Edit));
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("ZTUserInterfaceStyleParameterController", ex);
                // The failed page is rebuilt from the stored style, not from the posted values; if
                // Get fails again here, that exception leaves this action.
                var ViewModel = CreateViewModel();
                ModelState.AddModelError("", ex.Message);
                return View("Edit", ViewModel);
            }
        }

        private ZTUserInterfaceStyleParameterViewModel CreateViewModel()
        {
            var userInterfaceStyleParameter = _UserInterfaceParameterService.Get();
            // The stored IconCollection becomes the preselected drop-down item.
            var uiStyleIconCollectionItems =  GetUIStyleIconCollectionDropDownItems(userInterfaceStyleParameter.IconCollection);

            return ZTUserInterfaceStyleParameterViewModel.CreateViewModel(userInterfaceStyleParameter, uiStyleIconCollectionItems);
        }

        private ICollection<SelectListItem> GetUIStyleIconCollectionDropDownItems(EnumIconCollectionTypes selectedIconCollection)
        {
            // Whether the icon file exists is reduced to a flag, GetFile returning non-null; the
            // helper decides how that flag changes the list.
            var fileExists = _ZeiterfassungscontrollerIconLibService.GetFile() != null;

            return CreateDropDownItems.GetUIStyleIconCollectionDropDownItems(fileExists, selectedIconCollection);
        }
    }
}
