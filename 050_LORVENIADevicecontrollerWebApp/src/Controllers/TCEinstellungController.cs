/*
 * Lists and edits settings in the DeviceController scope through IEinstellungService. Index shows
 * the current values. Edit(GET) loads one setting by Guid and returns to the list when none is
 * found. Edit(POST) maps the view model to EinstellungModel with the shared AutoMapper
 * configuration and saves it. No action logs anything, and only Edit(POST) catches exceptions.
 */
using AutoMapper;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Security;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class TCEinstellungController : Controller
    {
        private readonly IEinstellungService _EinstellungService;

        public TCEinstellungController()
        {
            _EinstellungService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEinstellungService>()
                                  ?? throw new ArgumentNullException(nameof(_EinstellungService));
        }

        [HttpGet]
        public IActionResult Index()
        {
            // The scope argument limits the list to DeviceController settings, and only current
            // values are requested.
            ICollection<EinstellungViewModel> vmList = EinstellungListViewModel.CreateFromModel(
                    _EinstellungService.GetAllCurrent(EnumEinstellungScope.DeviceController));

            return View(vmList);
        }

        [HttpGet]
        public IActionResult Edit(Guid id)
        {
            var model = _EinstellungService.Get(id);

            // An unknown id sends the user back to the list instead of showing an error.
            if (model == null)
                return RedirectToAction(nameof(Index));

            var viewModel = EinstellungViewModel.CreateFromModel(model);
            return View(viewModel);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Edit(EinstellungViewModel vm)
        {
            try
            {
                // The mapping from EinstellungViewModel to EinstellungModel comes from the
                // configuration in MapConfigWebApp.
                var model = MapConfigWebApp.GetMapper().Map<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.EinstellungModel>(vm);

                _EinstellungService.Edit(model);

                return RedirectToAction(nameof(Index));
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                // The posted vm is shown again, so the user's entries stay in the form next to the
                // message.
                return View(vm);
            }
        }

    }
}
