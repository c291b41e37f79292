/*
 * Manages custom CA certificate files through a web UI: it lists them, uploads them, downloads
 * them and deletes them. Each action calls the certificates service resolved from the Unity
 * container. A successful upload or deletion is followed by StartUpdate on the same service.
 * Failures are logged and shown as model-state errors on either the Index list or the upload form,
 * instead of as an error page.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using LORVENIA.Base.Service.Globals;
using System;
using System.IO;
using System.Reflection;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using RENBETIX.Core.BusinessLayer;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
	public class CustomCACertificatesController : Controller
	{
		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

		private readonly ICustomCACertificatesService _CustomCACertificatesService;

		public CustomCACertificatesController()
		{
			// The service is taken from the Unity container when the controller is constructed,
			// and a null result throws before any action can run.
			_CustomCACertificatesService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ICustomCACertificatesService>() ?? throw new ArgumentNullException("customCACertificatesService");
		}

		[HttpGet]
		[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
		public IActionResult Index()
		{
			try
			{
				CACertificateFileUebersichtViewModel viewmodel = CreateCACertificatesFileUebersichtViewModel();
				return View(viewmodel);
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("CustomCACertificates.Index Fehler", ex);
				ModelState.AddModelError("", ex.Message);
				// The fallback uses the empty Create view model rather than calling GetAll again,
				// because GetAll may be what failed.
				CACertificateFileUebersichtViewModel viewmodel2 = CACertificateFileUebersichtViewModel.Create();
				return View(viewmodel2);
			}
		}

		[HttpGet]
		[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
		public IActionResult UploadFile()
		{
			try
			{
				CACertificateFileUploadViewModel viewModel = CACertificateFileUploadViewModel.Create(CustomCACertificatesService.CertificatesFileExtension);
				return View(viewModel);
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("CustomCACertificates.UploadFile", ex);
				// The list view model is rebuilt inside the catch. If GetAll throws here as well,
				// that exception is not caught by this action.
				CACertificateFileUebersichtViewModel viewmodel = CreateCACertificatesFileUebersichtViewModel();
				ModelState.AddModelError("", ex.Message);
				return View("Index", viewmodel);
			}
		}

		[HttpPost]
		[ValidateAntiForgeryToken]
		[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
		public IActionResult UploadFile(CACertificateFileUploadViewModel uploadViewModel)
		{
			// A null view model gives a null file, which Upload rejects with the choose-file
			// message.
			return Upload(uploadViewModel?.FileContent);
		}

		private IActionResult Upload(IFormFile uploadedFile)
		{
			try
			{
				if (uploadedFile == null)
				{
					// This is thrown before the inner try, so the outer catch handles it and
					// appends spaces to the message.
					throw new BusinessLayerException(WebAppText._btn_chooseFile_Display);
				}
				// The whole upload is read into memory before the service is called.
				byte[] fileContent = GetFileContent(uploadedFile);
				try
				{
					CustomCACertificateFileModel fileModel = new CustomCACertificateFileModel
					{
						FileContent = fileContent,
						FileName = uploadedFile.FileName
					};
					_CustomCACertificatesService.UploadFile(fileModel);
					// StartUpdate runs only after UploadFile returns normally. If the store
					// rejects the file, no update is started.
					_CustomCACertificatesService.StartUpdate();
				}
				catch (BusinessLayerException ex)
				{
					_logger.LORVENIAFatal("CustomCACertificatesController.Upload", ex);
					CACertificateFileUploadViewModel viewModel = CACertificateFileUploadViewModel.Create(CustomCACertificatesService.CertificatesFileExtension);
					ModelState.AddModelError("", ex.Message);
					return View("UploadFile", viewModel);
				}
				finally
				{
					fileContent = null;
				}
				// Redirecting means that a browser refresh reloads Index instead of posting the
				// upload again.
				return RedirectToAction("Index");
			}
			catch (Exception ex2)
			{
				_logger.LORVENIAFatal("CustomCACertificatesController.Upload", ex2);
				CACertificateFileUploadViewModel viewModel2 = CACertificateFileUploadViewModel.Create(CustomCACertificatesService.CertificatesFileExtension);
				ModelState.AddModelError("", ex2.Message + "  ");
				return View("UploadFile", viewModel2);
			}
		}

		/// <summary>
		/// Copies the form file's stream into a MemoryStream and returns its bytes. An empty upload
		/// gives an empty array, not null.
		/// </summary>
		private byte[] GetFileContent(IFormFile uploadedFile)
		{
			byte[] fileContent = null;
			using (MemoryStream ms = new MemoryStream())
			{
				uploadedFile.CopyTo(ms);
				fileContent = ms.ToArray();
			}
			return fileContent;
		}

		[HttpGet]
		[ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)]
		public IActionResult DownloadFile(string filename)
		{
			try
			{
				CustomCACertificateFileModel fileModel = _CustomCACertificatesService.DownloadFile(filename);
				// A missing model and a model without content are both turned into the localized
				// download error, so they reach the same catch as service failures.
				if (fileModel?.FileContent == null)
				{
					throw new Exception(WebAppText.CustomCACertificates_DownloadFile_Error_Message);
				}
				// The octet-stream type sends the file as a generic binary download under its
				// stored name.
				return File(fileModel.FileContent, "application/octet-stream", fileModel.FileName);
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("CustomCACertificates.DownloadFile", ex);
				CACertificateFileUebersichtViewModel viewmodel = CreateCACertificatesFileUebersichtViewModel();
				ModelState.AddModelError("", ex.Message);
				return View("Index", viewmodel);
			}
		}

		[HttpPost]
		[ValidateAntiForgeryToken]
		public IActionResult DeleteFile(string filename)
		{
			try
			{
				_CustomCACertificatesService.DeleteFile(filename);
				// The order matches Upload: the store changes first, and StartUpdate runs only if
				// DeleteFile did not throw.
				_CustomCACertificatesService.StartUpdate();
				return RedirectToAction("Index");
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("CustomCACertificates.DeleteFile", ex);
				CACertificateFileUebersichtViewModel viewmodel = CreateCACertificatesFileUebersichtViewModel();
				ModelState.AddModelError("", ex.Message);
				return View("Index", viewmodel);
			}
		}

		private CACertificateFileUebersichtViewModel CreateCACertificatesFileUebersichtViewModel()
		{
			return CACertificateFileUebersichtViewModel.CreateFromModel(_CustomCACertificatesService.GetAll());
		}
	}
}
