/*
 * Serves the memory dump page of the web app and its Ajax calls. Index lists the dump files that
 * the dump service reports. CreateDump and StartDownloadDump hand their work to that service and
 * answer with an empty JSON 200 or a JSON 400 that carries the message. The page then polls
 * GetDownloadDumpResult for the progress of the archive run. DeleteFile redirects to Index, and
 * DownloadFile streams one file only if its resolved path lies inside the memorydump folder under
 * the capture directory. Each action logs failures and turns them into a 400 JSON response or the
 * Index view with a model error.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using log4net;

using Microsoft.AspNetCore.Mvc;

using Unity;

using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;


namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
	public class MemoryDumpController : Controller
	{
		/// <summary>
		/// Static, so every controller instance writes through one logger taken from the entry
		/// assembly's repository.
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp)!;

		private readonly IMemoryDumpService _MemoryDumpService = null!;
		private readonly IModelConfiguration _ModelConfiguration = null!;


		public MemoryDumpController()
		{
			// The dependencies are resolved from the Unity container for each controller instance,
			// and only the dump service is checked for null.
			_MemoryDumpService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IMemoryDumpService>();
			if (_MemoryDumpService == null) throw new ArgumentNullException(nameof(_MemoryDumpService));
			_ModelConfiguration = UnityConfigWebApp.GetConfiguredContainer().Resolve<IModelConfiguration>();
		}



		[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
		public IActionResult Index()
		{
			try
			{
				var vm = CreateMemoryDumpUebersichtViewModel();
				return View(vm);
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("Error", ex);
				// If building the list fails, the view still renders with an empty model, and the
				// error under key "" shows in the page's validation summary.
				var vm = MemoryDumpUebersichtViewModel.Create();
				ModelState.AddModelError("", ex.Message);
				return View(vm);
			}
		}


		// CreateDump - Hier wird ein Speicherabbild ausgelöst und in einem Worker-Thread erstellt
		//
		//		Wird als Ajax-Post aufgerufen
		//

		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult CreateDump(string isAllowedSecret)
		{
			try
			{
				if (!ModelState.IsValid)
				{
					// The error messages are joined with no separator, so "A." and "B." become
					// "A.B.".
					var messages = string.Join(System.String.Empty, ModelState.Values.SelectMany(v => v.Errors).Select(v => v.ErrorMessage).ToArray());
					return new JsonResult(new MessageOnlyModel<string>(messages))
					{
						StatusCode = 400
					};
				}

				// On success the body is JSON null, so the Ajax caller can rely only on the 200
				// status.
				_MemoryDumpService.CreateDump(isAllowedSecret);
				
				return new JsonResult(null)
				{
					StatusCode = 200
				};
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("MemoryDumpController.CreateDump", ex);
				// The resource text is put in front of the exception message, giving "<text>:
				// <message>".
				return new JsonResult(new MessageOnlyModel<string>(WebAppText.MemoryDump_Create_Error + ": " + ex.Message))
				{
					StatusCode = 400
				};
			}
		}



		// DeleteFile - Speicherabbild löschen
		//
		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult DeleteFile(string filePathBase64)
		{
			try
			{
				_MemoryDumpService.DeleteFile(filePathBase64);

				// Redirecting after the POST means a browser reload does not send the delete
				// again.
				return RedirectToAction(nameof(MemoryDumpController.Index));
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("MemoryDumpController.DeleteFile", ex);
				var vm = CreateMemoryDumpUebersichtViewModel();
				ModelState.AddModelError("", ex.Message);
				// The Index view is rendered directly here, with a fresh file list, so the error
				// message survives, which a redirect would lose.
				return View("Index", vm);
			}
		}



		// StartDownloadDump - Ein Archiv erstellen, das die Speicherabbilder und Ressource/Logfiles umfasst
		//
		//		Wird als Ajax-Post aufgerufen
		//

		[HttpPost]
		[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
		public IActionResult StartDownloadDump(string filename)
		{
			try
			{
				if (!ModelState.IsValid)
				{
					var messages = string.Join(System.String.Empty, ModelState.Values.SelectMany(v => v.Errors).Select(v => v.ErrorMessage).ToArray());
					return new JsonResult(new MessageOnlyModel<string>(messages))
					{
						StatusCode = 400
					};
				}

				_MemoryDumpService.StartDownloadDump(filename);

				return new JsonResult(null)
				{
					StatusCode = 200
				};
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("MemoryDumpController.StartDownloadDump", ex);
				return new JsonResult(new MessageOnlyModel<string>(ex.Message))
				{
					StatusCode = 400
				};
			}
		}



		// GetDownloadDumpResult - Die Response des Archiverstellungslaufes soll als Progress für die UI aufgerufen werden
		//
		//		Wird als Ajax-Get aufgerufen
		//

		[HttpGet]
		[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
		public IActionResult GetDownloadDumpResult()
		{
			try
			{
				// Whatever the service reports is serialized unchanged, and the UI reads it as the
				// progress of the archive run.
				return new JsonResult(_MemoryDumpService.GetDownloadDumpResult())
				{
					StatusCode = 200
				};
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("MemoryDumpController.GetCreateArchiveResult", ex);
				return new JsonResult(new MessageOnlyModel<string>(ex.Message))
				{
					StatusCode = 400
				};
			}
		}


		// DownloadFile - Download des erstellten Speicherabbildes
		//
		[HttpGet]
		[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
		public IActionResult DownloadFile(string filePathBase64)
		{
			try
			{
				if (string.IsNullOrEmpty(filePathBase64)) throw new ArgumentNullException(nameof(filePathBase64));

				// only the dumps and zips of the memory dump folder are served
				var filePath = Path.GetFullPath(MemoryDumpService.ConvertFromBase64String(filePathBase64)!);
				// GetFullPath resolves ".." first, so ".../memorydump/../x.zip" fails the test.
				// The appended separator keeps a sibling such as "memorydump2" from matching, and
				// the ordinal comparison is case-sensitive.
				if (!filePath.StartsWith(Path.Combine(Path.GetFullPath(_ModelConfiguration.CaptureDirPath), "memorydump") + Path.DirectorySeparatorChar, StringComparison.Ordinal)) throw new ArgumentException("path is not located in the memory dump directory", nameof(filePathBase64));
				// FileShare.Read lets other readers open the file at the same time. The stream
				// goes to the FileStreamResult, which writes it out and disposes it.
				var stream = new System.IO.FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
				return File(stream, "application/octet-stream", Path.GetFileName(filePath)); // returns a FileStreamResult
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("MemoryDumpController.DownloadFile", ex);
				var vm = CreateMemoryDumpUebersichtViewModel();
				ModelState.AddModelError("", ex.Message);
				return View("Index", vm);
			}
		}



		private MemoryDumpUebersichtViewModel CreateMemoryDumpUebersichtViewModel()
		{
			// This is shared by Index and by the error paths of DeleteFile and DownloadFile. When
			// it throws inside those catch blocks, nothing catches the exception.
			return MemoryDumpUebersichtViewModel.Create(_MemoryDumpService.GetAllDumpFiles());
		}
	}
}
