/*
 * Backs up and restores the device's data through the web app. Upload streams the first multipart
 * section of the request into a restore file via the backup service and restores from it. When the
 * device register reports that feature as active, it then recomputes the permission profiles. A
 * static flag gives a concurrent upload in the same process a 400 while one is running. Backup
 * returns the service's archive as a zip download, and both actions report failures as 400 with
 * the exception message in a JSON object.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Filters;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using log4net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    /// <summary>
    /// Controller für BackupRestore
    /// </summary>
    public class BackupRestoreController : Controller
    {
        private readonly IBackupRestoreService _BackupRestoreService;
        private readonly IDeviceRegisterService _DeviceRegisterService;
        private readonly IBerechtigungsManagementService _GALSALIXService;

        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
        /// <summary>
        /// Static, so it is shared by every controller instance. Upload sets it at its start and
        /// its finally block clears it, so it is true only while one upload runs.
        /// </summary>
        private static bool _IsFileuploadRunning = false; // für einfachen check

        /// <summary>
        /// Initializes a new instance of <see cref="BackupRestoreController"/> class.
        /// </summary>
        public BackupRestoreController()
        {
            var backupRestoreService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IBackupRestoreService>();
            _BackupRestoreService = backupRestoreService ?? throw new ArgumentNullException("backupRestoreService");
            var galsalixService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IBerechtigungsManagementService>();
            _GALSALIXService = galsalixService ?? throw new ArgumentNullException("galsalixService");
            var deviceRegisterService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceRegisterService>();
            _DeviceRegisterService = deviceRegisterService ?? throw new ArgumentNullException("deviceRegisterService");
        }

        /// <summary>
        /// The server-level body size limit is lifted for this action, while the multipart body is
        /// capped at 134,217,728 bytes, which is 128 × 1024 × 1024.
        /// </summary>
        [HttpPost]
        [DisableRequestSizeLimit]
        [RequestFormLimits(MultipartBodyLengthLimit = 134_217_728)] // 128 MB
        [DisableFormValueModelBinding]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Upload()
        {
            // Sicherstellen, das kein weiterer Export oder Import durchgeführt wird.
            if (_IsFileuploadRunning)
            {
                var info = $"BackupRestore.Upload already running";
                _logger.LORVENIAError(info, null);
                ModelState.AddModelError("", info);
                return BadRequest(new { Message = WebAppText.BackupRestore_IsRunningMessage_Display });
            }

            // Upload starten.

            var uploadFilenamePath = String.Empty;
            try
            {
                _logger.LORVENIAInfo($"BackupRestore.Upload started ...");
                // It is set inside the try so that the finally resets it on every exit path,
                // including a failed upload or restore.
                _IsFileuploadRunning = true;

                uploadFilenamePath = await UploadFiles(Request).ConfigureAwait(false);
                // The restore starts only after UploadFiles has finished writing the file. When no
                // file section was found, UploadFiles returns an empty string, and that value
                // reaches RestoreFromFile unchanged.
                _BackupRestoreService.RestoreFromFile(uploadFilenamePath);

                // The access profiles are recomputed only when GALSALIX is active, so restored data
                // takes effect on them.
                if (_DeviceRegisterService.IsGALSALIXActive())
                {
                    // Runs after the restore, so the recomputed profiles are based on the restored
                    // data.
                    _GALSALIXService.UpdateBerechtigungsProfil();
                }

                return Ok(new { Message = WebAppText.BackupRestore_SuccessMessage_Display });
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"BackupRestore.Upload mit Fehlern beendet", ex);
                ModelState.AddModelError("", ex.Message);

                // Temp. Verzeichnis löschen.
                if (Directory.Exists(Path.GetDirectoryName(uploadFilenamePath))) { Directory.Delete(Path.GetDirectoryName(uploadFilenamePath), true); }

                return BadRequest(new { Message = ex.Message });
            }
            finally
            {
                _IsFileuploadRunning = false;
            }
        }

        /// <summary>
        /// Creates a backup of the databases and VPN files and returns it as a zip file.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult Backup()
        {
            try
            {
                var backupFile = _BackupRestoreService.Backup();
                // The service supplies both the zip bytes and the download file name.
                return File(backupFile.FileContents, "application/zip", backupFile.FileName);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal($"BackupRestore.Backup mit Fehlern beendet", ex);
                return BadRequest(new { Message = ex.Message });
            }
        }

        private async Task<string> UploadFiles(HttpRequest request)
        {
            if (request == null) { throw new ArgumentNullException("request"); }
            // Non-multipart requests are rejected before any of the body is read.
            if (!MultipartRequestHelper.IsMultipartContentType(request.ContentType)) { throw new Exception("BackupRestore.UploadFiles. ContentType is not Multipart (Error 1)."); }

            // A default FormOptions instance is created only to supply the default boundary length
            // limit to GetBoundary.
            var options = new Microsoft.AspNetCore.Http.Features.FormOptions();
            string uploadFilenamePath = String.Empty;

            var boundary = MultipartRequestHelper.GetBoundary(MediaTypeHeaderValue.Parse(request.ContentType), options.MultipartBoundaryLengthLimit);
            var reader = new Microsoft.AspNetCore.WebUtilities.MultipartReader(boundary, request.Body);

            // Section sollte nie null sein.
            var section = await reader.ReadNextSectionAsync().ConfigureAwait(false);
            if (section == null) { throw new Exception("BackupRestore.UploadFiles MultipartSection is null"); }

            _logger.LORVENIADebug($"BackupRestore.UploadFiles. Process Section ...");

            // The section is written only if its Content-Disposition parses and marks a file, and
            // any other section leaves the path empty.
            if (ContentDispositionHeaderValue.TryParse(section.ContentDisposition, out var contentDisposition) &&
                MultipartRequestHelper.HasFileContentDisposition(contentDisposition))
            {
                // The client's file name is HTML-encoded before it is passed to WriteRestoreFile,
                // so a name containing < arrives with &lt; in its place.
                var trustedFileNameForDisplay = WebUtility.HtmlEncode(contentDisposition.FileName.Value);
                uploadFilenamePath = await _BackupRestoreService.WriteRestoreFile(section.Body, trustedFileNameForDisplay).ConfigureAwait(false);
                _logger.LORVENIADebug($"BackupRestore.UploadFiles erfolgreich.");
            }

            // An empty result is only logged, not thrown, and the caller receives the empty
            // string.
            if (string.IsNullOrWhiteSpace(uploadFilenamePath))
            {
                _logger.LORVENIAError($"BackupRestore.UploadFiles failed. uploadFilePath null or empty", null);
            }

            return uploadFilenamePath;
        }
    }
}
