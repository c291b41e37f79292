/*
 * Accepts a multipart upload of icon library files, streams each file section to the icon library
 * service, and then marks the hardware service as needing a restart. Upload rejects overlapping
 * uploads through a static flag, passes the reading to UploadIconLibFiles, and reports the outcome
 * as a message model in a 200 or 400 response. If anything throws, the service is asked to delete
 * the file.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Reflection;

using log4net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;
using Microsoft.Net.Http.Headers;
using Microsoft.AspNetCore.WebUtilities;

using Unity;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Devicecontroller.WebApp.Authorization;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Filters;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Devicecontroller.WebApp.Models;


namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
	public class IconLibUpdateController : Controller
	{
		private readonly IZeiterfassungscontrollerIconLibService _ZEIconLibService = null!;
		private readonly IRestartRequiredService _RestartRequiredService = null!;

		private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
		/// <summary>
		/// Static, so one flag is shared by every controller instance, since ASP.NET Core creates a
		/// new controller for each request.
		/// </summary>
		private static bool _IsFileuploadRunning = false;


		public IconLibUpdateController()
		{
			_ZEIconLibService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IZeiterfassungscontrollerIconLibService>() ?? throw new ArgumentNullException("iconLibService");
			_RestartRequiredService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IRestartRequiredService>() ?? throw new ArgumentNullException("restartRequiredService");
		}


		[HttpPost]
		[DisableRequestSizeLimit]
		[RequestFormLimits(MultipartBodyLengthLimit = 10485760)]	// 10 MB
		[DisableFormValueModelBinding]
		[ValidateAntiForgeryToken]
		public async Task<IActionResult> Upload()																
		{
			// A second upload that arrives while one is in progress gets a 400 response without
			// touching the stored file.
			if (_IsFileuploadRunning)
			{
				_logger.LORVENIAError("IconLibUpdate.Upload already running");
				ModelState.AddModelError("", "IconLibUpdate.Upload already running");
				return BadRequest(new MessageOnlyModel<string>(WebAppText.IconLibUpdate_IsRunningMessage_Display));
			}

			try
			{
				_logger.LORVENIAInfo("IconLibUpdate.Upload started ...");
				_IsFileuploadRunning = true;
				await UploadIconLibFiles(Request).ConfigureAwait(false);
				return new OkObjectResult(new MessageOnlyModel<string>(WebAppText.IconLibUpdate_SuccessMessage_Display));
			}
			catch (Exception ex)
			{
				_logger.LORVENIAFatal("IconLibUpdate mit Fehlern beendet", ex);
				ModelState.AddModelError("", ex.Message);
				// Asks the service to delete the file so that an aborted upload does not leave a
				// partly written one in place.
				_ZEIconLibService.DeleteFile();
				return BadRequest(new MessageOnlyModel<string>(ex.Message));
			}
			finally
			{
				// Cleared in finally, so the next upload is accepted after both success and
				// failure.
				_IsFileuploadRunning = false;
			}
		}


		private async Task UploadIconLibFiles(HttpRequest request)
		{
			if (request is null) throw new ArgumentNullException(nameof(request));

			if (!Helpers.MultipartRequestHelper.IsMultipartContentType(request.ContentType)) throw new Exception("UploadIconLibFiles. ContentType is not Multipart (Error 1).");

			var formOptions = new FormOptions();
			// The boundary is read from the Content-Type header and checked against the default
			// boundary length limit of FormOptions.
			var boundary = Helpers.MultipartRequestHelper.GetBoundary
				(
				MediaTypeHeaderValue.Parse(request.ContentType), formOptions.MultipartBoundaryLengthLimit
				);

			var reader = new MultipartReader(boundary, request.Body);

			var section = await reader.ReadNextSectionAsync().ConfigureAwait(false);
			// A body without any section is treated as an error.
			if (section is null) throw new Exception("UploadIconLibFiles MultipartSection is null");

			// The existing file is removed once before the loop, so the sections of this request
			// are written onto a cleared state.
			_ZEIconLibService.DeleteFile();

			while (section != null)
			{
				_logger.LORVENIADebug("UploadIconLibFiles. Process Section ...");

				// Sections without a file content disposition, such as plain form fields, are
				// skipped.
				if (ContentDispositionHeaderValue.TryParse(section.ContentDisposition, out var contentDisposition) &&
						Helpers.MultipartRequestHelper.HasFileContentDisposition(contentDisposition))
				{
					// The client-supplied name is HTML-encoded before it reaches WriteFile, e.g.
					// a&b.ico becomes a&amp;b.ico.
					var filename = WebUtility.HtmlEncode(contentDisposition.FileName.Value);
					await _ZEIconLibService.WriteFile(section.Body, filename).ConfigureAwait(false);
				}
				section = await reader.ReadNextSectionAsync().ConfigureAwait(false);
			}

			// Reached only when every section was processed without an exception, so a failed
			// upload never requests a restart.
			_RestartRequiredService.SetRestartHardwareServiceIsRequired();

			_logger.LORVENIAInfo("UploadIconLibFiles erfolgreich.");
		}
	}
}
