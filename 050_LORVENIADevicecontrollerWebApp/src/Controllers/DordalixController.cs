/*
 * Serves a settings page that shows and changes an AES key and the card validity settings held by
 * IDordalixService. Index, validation failures and POSTs that raise a BusinessLayerException all
 * render the same view model, which CreateViewModel builds from the stored key, the stored
 * settings and the caller's Expert role. Successful POSTs redirect back to Index.
 * EditEinstellungen turns the chosen validity type and its input fields into one optional
 * TimeSpan, then maps the rest of the view model onto a settings model and hands it to the
 * service.
 */
using System;

using RENBETIX.Core.BusinessLayer;

using log4net;

using Microsoft.AspNetCore.Mvc;

using Unity;

using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Filters;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;


namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
	public class DordalixController : Controller
	{
		private readonly IDordalixService _DordalixService = null!;

		public DordalixController()
		{
			// The service is resolved from the Unity container rather than injected, and a null
			// result aborts controller creation with ArgumentNullException.
			_DordalixService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDordalixService>();
			if (_DordalixService == null) throw new ArgumentNullException(nameof(IDordalixService));
		}


		public IActionResult Index()
		{
			var vm = CreateViewModel();
			return View(vm);
		}


		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult AES_aktivieren(DordalixViewModel vm)
		{
			try
			{
				_DordalixService.SaveAesKey(vm.AesKey);
			}
			catch (BusinessLayerException ex)
			{
				// The posted model is discarded and rebuilt from stored values, so the page shows
				// saved data rather than the input, plus the service's message as a model-wide
				// error.
				vm = CreateViewModel();
				ModelState.AddModelError("", ex.Message);
				return View("Index", vm);
			}
			// Redirecting after success means a browser refresh re-requests the page instead of
			// resubmitting the form.
			return Redirect("Index");
		}


		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult AES_deaktivieren(DordalixViewModel vm)
		{
			try
			{
				_DordalixService.DeleteAesKey();
			}
			catch (BusinessLayerException ex)
			{
				vm = CreateViewModel();
				ModelState.AddModelError("", ex.Message);
				return View("Index", vm);
			}
			return Redirect("Index");
		}


		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult EditEinstellungen(DordalixViewModel vm)
		{
			try
			{
				// Stays null for any validity type other than the three handled below, so the
				// settings model then carries no duration.
				TimeSpan? validityDuration = null;


				if (vm.ValidityType == EnumDordalixCardValidityType.HasInteger)
				{
					if (vm.ValidityDurationHours == null)
					{
						ModelState.AddModelError("ValidityDurationHours", WebAppText.DORDALIXViewModel_EditEinstellungen_InvalidValue);
						return View("Index", CreateViewModel());
					}
					// Whole hours only, e.g. 36 becomes 1.12:00:00.
					validityDuration = new TimeSpan(vm.ValidityDurationHours.Value, 0, 0);
				}
				else if (vm.ValidityType == EnumDordalixCardValidityType.HasTimeSpan)
				{
					// A missing or negative time is rejected, with the error keyed to that field
					// so it appears beside its input.
					if (vm.ValidityDurationTime == null || vm.ValidityDurationTime.Value.TotalSeconds < 0)
					{
						ModelState.AddModelError("ValidityDurationTime", WebAppText.DORDALIXViewModel_EditEinstellungen_InvalidValue);
						return View("Index", CreateViewModel());
					}
					validityDuration = new TimeSpan(vm.ValidityDurationTime.Value.Hours, vm.ValidityDurationTime.Value.Minutes, vm.ValidityDurationTime.Value.Seconds);
				}
				else if (vm.ValidityType == EnumDordalixCardValidityType.HasIntegerAndTimeSpan)
				{
					if (vm.ValidityDurationDays == null)
					{
						ModelState.AddModelError("ValidityDurationDays", WebAppText.DORDALIXViewModel_EditEinstellungen_InvalidValue);
						return View("Index", CreateViewModel());
					}
					if (vm.ValidityDurationTime == null || vm.ValidityDurationTime.Value.TotalSeconds < 0)
					{
						var vm1 = CreateViewModel();
						ModelState.AddModelError("ValidityDurationTime", WebAppText.DORDALIXViewModel_EditEinstellungen_InvalidValue);
						return View("Index", vm1);
					}
					// Days come from the day field and the rest from the time parts, e.g. 2 days
					// with 03:15:00 gives 2.03:15:00.
					validityDuration = new TimeSpan(vm.ValidityDurationDays.Value, vm.ValidityDurationTime.Value.Hours, vm.ValidityDurationTime.Value.Minutes, vm.ValidityDurationTime.Value.Seconds);
				}

				// The mapper copies the remaining fields, and ValidityDuration is set afterwards
				// so the computed value replaces whatever the mapping produced.
				var model = (DordalixEinstellungenModel)MapConfigWebApp.GetMapper().Map(vm, typeof(DordalixViewModel), typeof(DordalixEinstellungenModel));
				model.ValidityDuration = validityDuration;
				_DordalixService.EditEinstellungen(model);
			}
			catch (BusinessLayerException ex)
			{
				vm= CreateViewModel();
				ModelState.AddModelError("", ex.Message);
				return View("Index", vm);
			}
			return Redirect("Index");
		}



		/// <summary>
		/// Any exception, including a failed cast of HttpContext.User to AuthPrincipal, yields an
		/// empty model with the message as a model-wide error, so the page can still render.
		/// </summary>
		private DordalixViewModel CreateViewModel()
		{
			try
			{
				var key = _DordalixService.GetAesKey();
				var einstellungenModel = _DordalixService.GetEinstellungen();
				var vm = DordalixViewModel.Create(key, einstellungenModel);

				var cu = (AuthPrincipal)HttpContext.User;
				vm.IsRoleExpert = cu.IsInRole(EnumRole.Expert);

				return vm;
			}
			catch (Exception ex)
			{
				var vm = DordalixViewModel.Create();
				ModelState.AddModelError("", ex.Message);
				return vm;
			}
		}
	}
}
