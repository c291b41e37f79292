/*
 * Drives firmware updates from the web UI. A package either arrives from the browser as a streamed
 * multipart upload or is downloaded from a selected feed, and is then handed to the firmware
 * service for processing. A static flag shared by all controller instances makes a request that
 * arrives while an upload or download is running fail with 400, and both paths run the service's
 * Cleanup on failure. GetUploadResult exposes the service's processing result. RedirectStartUpdate
 * turns a completed, successful result into the URL of the page that installs the prepared
 * container type. CheckForUpdate returns the service's update check for a chosen feed.
 */
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Extensions.LORVENIA.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Filters;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class FirmwareUpdateController : Controller
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
        private readonly IFirmwareService _FirmwareService;
        private readonly IRestartRequiredService _RestartRequiredService;
        private readonly ICleanupFirmwareupdateService _CleanupFirmwareupdateService;
        /// <summary>
        /// Static, so it is shared across requests and controller instances. It is set while an
        /// upload or feed download is in progress and cleared in a finally block.
        /// </summary>
        private static bool _IsFileuploadRunning = false;

        public FirmwareUpdateController()
        {
            var firmwareService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IFirmwareService>();
            _FirmwareService = firmwareService ?? throw new ArgumentNullException(nameof(firmwareService));

            var cleanupFirmwareService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ICleanupFirmwareupdateService>();
            _CleanupFirmwareupdateService = cleanupFirmwareService ?? throw new ArgumentNullException(nameof(cleanupFirmwareService));

            var restartRequiredService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IRestartRequiredService>();
            _RestartRequiredService = restartRequiredService ?? throw new ArgumentNullException(nameof(restartRequiredService));
        }

        /// <summary>
        /// 786432000 bytes is 750 × 1024 × 1024, which is 750 MiB of multipart body.
        /// </summary>
        [HttpPost]
        [DisableRequestSizeLimit]
        [RequestFormLimits(MultipartBodyLengthLimit = 786432000L)]
        [DisableFormValueModelBinding]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> UploadAsync()
        {
            // This check sits outside the try, so a rejected request returns before touching the
            // flag and cannot clear it for the request that set it.
            if (_IsFileuploadRunning)
            {
                var text = WebAppText.Firmwareupdate_IsRunningMessage_Display;
                _logger.LORVENIAError("FirmwareUpdate " + text);
                ModelState.AddModelError("", text);
                return BadRequest(new { message = "UploadAsync: " + text });
            }

            try
            {
                _logger.LORVENIAInfo("FirmwareUpdate ...");
                _IsFileuploadRunning = true;

                try
                {
                    // Earlier upload state in the service is cleared before new files arrive.
                    // ProcessUploadFiles then runs only after every section has been read.
                    _FirmwareService.Cleanup();

                    await UploadFiles(Request).ConfigureAwait(false);

                    _FirmwareService.ProcessUploadFiles();

                    _logger.LORVENIAInfo(WebAppText.Firmwareupdate_SuccessMessage_Display);
                    return new OkObjectResult(new { message = WebAppText.Firmwareupdate_SuccessMessage_Display });
                }
                finally
                {
                    // The inner finally resets the flag before the outer catch runs, so a failure
                    // also frees the slot for the next request.
                    _IsFileuploadRunning = false;
                }                
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("FirmwareUpdateController.UploadAsync: ", exc);
                ModelState.AddModelError("", exc.Message);
                // Cleanup runs again on any failure, whether it came from reading, storing or
                // processing the files.
                _FirmwareService.Cleanup();
                return BadRequest(new { message = "UploadAsync: " + exc.Message });
            }
        }

        /// <summary>
        /// Reads the raw request body section by section, without model binding, and hands each
        /// file section's stream to the firmware service as it arrives.
        /// </summary>
        private async Task UploadFiles(HttpRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            // A request that is not multipart, or that has no section at all, is rejected with
            // BusinessLayerException, which UploadAsync turns into a 400.
            if (MultipartRequestHelper.IsMultipartContentType(request.ContentType) == false)
            {
                throw new BusinessLayerException("FirmwareUpdate.UploadFiles. ContentType is not Multipart (Error 1).");
            }

            var formOptions = new FormOptions();

            // The boundary is taken from the Content-Type header, and the default FormOptions
            // limit caps the boundary length.
            var boundary = MultipartRequestHelper.GetBoundary(MediaTypeHeaderValue.Parse(request.ContentType), formOptions.MultipartBoundaryLengthLimit);
            var reader = new MultipartReader(boundary, request.Body);
            var section = await reader.ReadNextSectionAsync().ConfigureAwait(false);

            if (section == null)
            {
                throw new BusinessLayerException("FirmwareUpdate.UploadFiles MultipartSection is null");
            }

            // Null for the first file; after that it holds the directory of the last stored file
            // and is passed back to the service for the following sections.
            string uploadDirectoryPath = null;
            // Sections without a file Content-Disposition are skipped, and their bodies are not
            // handed to the service.
            while (section != null)
            {
                _logger.LORVENIADebug("FirmwareUpdate.UploadFiles. Process Section ...");

                // Multipart/form-data can have multiple sections each having its own header. 
                // In our cases at this time it is only a single set of headers and the file itself per section.                 
                if (ContentDispositionHeaderValue.TryParse(section.ContentDisposition, out ContentDispositionHeaderValue contentDisposition)
                    && MultipartRequestHelper.HasFileContentDisposition(contentDisposition))
                {
                    // The "file" case. This is genericly handled and supports all kinds of
                    // files without any knowledge about the type of the content.
                    var fileName = Path.GetFileName(contentDisposition.FileName.Value);

                    // Path.GetFileName keeps only the last segment of the client's name, so
                    // "fw/update.bin" becomes "update.bin". Names that are blank or are just "."
                    // or ".." are refused.
                    if (string.IsNullOrWhiteSpace(fileName) || fileName == "." || fileName == "..")
                    {
                        throw new BusinessLayerException("FirmwareUpdate.UploadFiles. Invalid file name.");
                    }

                    var fileDirectory = await _FirmwareService.UploadFile(section.Body, fileName, uploadDirectoryPath).ConfigureAwait(false);

                    // An empty result leaves the directory unchanged. The next section is read
                    // here and the loop continues, so the read at the bottom of the loop is not
                    // done twice.
                    if (string.IsNullOrWhiteSpace(fileDirectory))
                    {
                        _logger.LORVENIADebug("FirmwareUpdate.UploadFiles. UploadFile returned null or empty");
                        section = await reader.ReadNextSectionAsync().ConfigureAwait(false);
                        continue;
                    }

                    // The returned value is treated as a file path: if it were "/data/up/a.bin",
                    // later sections would receive "/data/up".
                    uploadDirectoryPath = Path.GetDirectoryName(fileDirectory);
                }

                // Next
                section = await reader.ReadNextSectionAsync().ConfigureAwait(false); // next upload file
            }

            _logger.LORVENIAInfo("FirmwareUpdate Upload beendet.");
        }

        [HttpGet]
        public IActionResult GetUploadResult()
        {
            try
            {
                // The result may be null; the ?. keeps the log call from throwing, and the result
                // is still returned with status 200.
                var result = _FirmwareService.GetRunUploadResult();
                _logger.LORVENIADebug("FirmwareUpdate.GetUploadResult. Message '{0}'", result?.Message);

                return new JsonResult(result)
                {
                    StatusCode = StatusCodes.Status200OK
                };
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("FirmwareUpdateController.GetUploadResult: ", exc);
                return BadRequest(new { message = "GetUploadResult: " + exc.Message });
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult RedirectStartUpdate(FirmwareUpdateResultModel firmwareUpdateResult)
        {
            try
            {
                // The checks run in order: missing result, unfinished preparation, failed
                // preparation, then no prepared types. Each one answers 400 with its own message.
                if (firmwareUpdateResult == null)
                {
                    var textError = "firmwareUpdateResult is null";

                    _logger.LORVENIAError("FirmwareUpdate.RedirectRunUpdate. " + textError);
                    return BadRequest(new { message = textError });
                }

                if (firmwareUpdateResult.IsCompleted == false)
                {
                    var textError = "PrepareUpdate is not completed. Please wait for completion";

                    _logger.LORVENIAError("FirmwareUpdate.RedirectRunUpdate. " + textError);
                    return BadRequest(new { message = textError });
                }

                if (firmwareUpdateResult.IsSucceeded == false)
                {
                    var textError = "PrepareUpdate failed.";

                    _logger.LORVENIAError("FirmwareUpdate.RedirectRunUpdate. " + textError);
                    return BadRequest(new { message = textError });
                }

                var urlHelper = Url;

                if (firmwareUpdateResult.SuccessfulPreparedTypes is null || firmwareUpdateResult.SuccessfulPreparedTypes.Count == 0)
                {
                    _logger.LORVENIAWarn("FirmwareUpdate.RedirectRunUpdate. Keine Firmwareupdates bereit zur Installation");
                    return BadRequest(new { message = "SuccessfulPreparedTypes null or empty" });
                }

                // When several types are prepared, Device wins over SystemImage, which wins over
                // Certificates; only one URL is returned.
                if (firmwareUpdateResult.SuccessfulPreparedTypes.Contains(EnumFirmwareUpdateContainerType.Device))
                {
                    // Device updates go to the Razor page /FirmwareUpload with noCheck=true
                    // appended, while the other types go to controller actions.
                    return new JsonResult(urlHelper.Page("/FirmwareUpload") + "?noCheck=true")
                    {
                        StatusCode = StatusCodes.Status200OK
                    };
                }

                if (firmwareUpdateResult.SuccessfulPreparedTypes.Contains(EnumFirmwareUpdateContainerType.SystemImage))
                {
                    return new JsonResult(urlHelper.Action("Index", "UpdateSystemImage"))
                    {
                        StatusCode = StatusCodes.Status200OK
                    };
                }

                if (firmwareUpdateResult.SuccessfulPreparedTypes.Contains(EnumFirmwareUpdateContainerType.Certificates))
                {
                    return new JsonResult(urlHelper.Action("Index", "UpdateCertificates"))
                    {
                        StatusCode = StatusCodes.Status200OK
                    };
                }

                // Reached when the list holds only types other than the three handled above.
                return BadRequest(new { message = "Unknown value for SuccessfulPreparedTypes" });
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("FirmwareUpdateController.RedirectStartUpdate: ", exc);
                ModelState.AddModelError("", exc.Message);
                return BadRequest(new { message = "RedirectStartUpdate: " + exc.Message });
            }
        }

        /// <summary>
        /// Caching is turned off, so every call reaches the service instead of a stored response.
        /// </summary>
        [HttpGet]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult CheckForUpdate(FirmwareFeedEnum selectedFeed)
        {
            try
            {
                return new JsonResult(_FirmwareService.CheckForUpdate(selectedFeed))
                {
                    StatusCode = StatusCodes.Status200OK
                };
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("FirmwareUpdateController.CheckForUpdate: ", exc);
                return BadRequest(new { message = "CheckForUpdate: " + exc.Message });
            }
        }

        /// <summary>
        /// The feed is bound from the form field named after
        /// FirmwareUpdateViewModel.FirmwareUpdateFeed, not from a field called selectedFeed.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> DownloadLatestAsync([FromForm(Name = nameof(FirmwareUpdateViewModel.FirmwareUpdateFeed))] FirmwareFeedEnum selectedFeed)
        {
            // Shares the flag with UploadAsync, so a feed download is refused while an upload
            // runs, and the other way round.
            if (_IsFileuploadRunning)
            {
                var text = WebAppText.Firmwareupdate_IsRunningMessage_Display;
                _logger.LORVENIAError("FirmwareUpdate " + text);
                ModelState.AddModelError("", text);
                return BadRequest(new { message = "DownloadLatestAsync: " + text });
            }

            try
            {
                _logger.LORVENIAInfo("FirmwareUpdateDownload ...");
                _IsFileuploadRunning = true;

                try
                {
                    // The downloaded firmware goes through the same ProcessUploadFiles step as a
                    // browser upload; here no Cleanup call comes before the download.
                    await _FirmwareService.DownloadLatestFirmwareAsync(selectedFeed).ConfigureAwait(false);

                    _FirmwareService.ProcessUploadFiles();

                    _logger.LORVENIAInfo(WebAppText.Firmwareupdate_SuccessMessage_Display);
                    return new OkObjectResult(new { message = WebAppText.Firmwareupdate_SuccessMessage_Display });
                }
                finally
                {
                    _IsFileuploadRunning = false;
                }
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("FirmwareUpdateController.DownloadLatestAsync: ", exc);
                ModelState.AddModelError("", exc.Message);
                _FirmwareService.Cleanup();
                return BadRequest(new { message = "DownloadLatestAsync: " + exc.Message });
            }
        }
    }
}
