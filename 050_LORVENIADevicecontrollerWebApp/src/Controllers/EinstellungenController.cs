/*
 * Shows and edits general-scope settings through the settings service resolved from the Unity
 * container. Index lists the current settings. The GET Edit loads one setting by id, and the POST
 * Edit maps the submitted form back to a model and saves it. A successful save redirects to Index.
 * Errors either fall back to an empty list or show the form again with the message.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
	public class EinstellungenController : Controller
	{
		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

		private readonly IEinstellungService _EinstellungService;

		public EinstellungenController()
		{
			_EinstellungService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IEinstellungService>() ?? throw new ArgumentNullException("einstellungService");
		}

		public IActionResult Index()
		{
			try
			{
				// Only settings in the General scope are listed.
				EinstellungUebersichtViewModel viewmodel = EinstellungUebersichtViewModel.CreateFromModel(_EinstellungService.GetAllCurrent(EnumEinstellungScope.General));
				return View(viewmodel);
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("EinstellungenController.Index", ex);
				EinstellungUebersichtViewModel eum = EinstellungUebersichtViewModel.Create();
				ModelState.AddModelError("", ex.Message);
				return View(eum);
			}
		}

		public IActionResult Edit(Guid id)
		{
			try
			{
				EinstellungViewModel viewmodel = EinstellungViewModel.CreateFromModel(_EinstellungService.Get(id));
				return View(viewmodel);
			}
			catch (Exception ex)
			{
				ModelState.AddModelError("", ex.Message);
				return RedirectToAction("Index");
			}
		}

		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult Edit(EinstellungViewModel viewModel)
		{
			// The mapping runs before the try, so an exception from WriteModel does not become a
			// model-state error.
			EinstellungModel model = viewModel.WriteModel<EinstellungViewModel, EinstellungModel>(base.HttpContext);
			try
			{
				_EinstellungService.Edit(model);
				return RedirectToAction("Index");
			}
			catch (Exception ex)
			{
				ModelState.AddModelError("", ex.Message);
				// The submitted view model is shown again, so the user's input stays in the form
				// next to the error.
				return View(viewModel);
			}
		}
	}
}
