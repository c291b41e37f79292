/*
 * MVC controller behind the database-maintenance page. It starts a cleanup of all databases and
 * reports whether it is running, checks and repairs databases, and lists, zips for download or
 * deletes database backup files. All services come from the Unity container except the device
 * lifecycle, which is passed to the constructor. A repair stops the device lifecycle first and
 * restarts it only if the repair fails. Every repair request ends by marking a device restart as
 * required. Exceptions in the actions are logged as fatal and answered with a 400 carrying the
 * exception message, except Index, which redirects to the home page instead.
 */
using LORVENIA.Base.Service;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.Businesslayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.DatabaseMaintenance;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DatabaseMaintenance;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using Microsoft.AspNetCore.Mvc;
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    /// <summary>
    /// MVC Controller.
    /// </summary>
    public class CleanupController : Controller
    {
        /// <summary>
        /// One static logger is shared by all instances of the controller and is named by the
        /// web-app logger constant.
        /// </summary>
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(System.Reflection.Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);
             
        private readonly ICleanupDatabasesService _CleanupDatabaseService;
        private readonly IDatabaseMaintenanceCheckHandler _DatabaseMaintenanceCheckHandler;
        private readonly IDatabaseMaintenanceRepairHandler _DatabaseMaintenanceRepairHandler;
        private readonly IDatabaseMaintenanceBackupFilesGetHandler _DatabaseMaintenanceBackupFilesGetHandler;
        private readonly IDatabaseMaintenanceBackupFilesDeleteHandler _DatabaseMaintenanceBackupFilesDeleteHandler;
        private readonly IDeviceControllerLifecycle _DeviceControllerLifecycle;
        private readonly IDeviceIdentityService _DeviceIdentityService;
        private readonly IRestartRequiredService _RestartRequiredService;

        /// <summary>
        /// Initializes a new instance of the <see cref="CleanupController" /> class.
        /// </summary>
        public CleanupController(IDeviceControllerLifecycle deviceControllerLifecycle)
        {         
            // Each service is resolved from the configured container in turn, and a null result
            // throws ArgumentNullException with the given parameter name, so the controller cannot
            // be built without all of them.
            _CleanupDatabaseService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ICleanupDatabasesService>() ?? throw new ArgumentNullException("cleanupDatabaseService");
            _DatabaseMaintenanceCheckHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDatabaseMaintenanceCheckHandler>() ?? throw new ArgumentNullException("databaseMaintenanceCheckHandler");
            _DatabaseMaintenanceRepairHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDatabaseMaintenanceRepairHandler>() ?? throw new ArgumentNullException("databaseMaintenanceRepairHandler");
            _DatabaseMaintenanceBackupFilesGetHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDatabaseMaintenanceBackupFilesGetHandler>() ?? throw new ArgumentNullException("databaseMaintenanceBackupFilesGetHandler");
            _DatabaseMaintenanceBackupFilesDeleteHandler = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDatabaseMaintenanceBackupFilesDeleteHandler>() ?? throw new ArgumentNullException("databaseMaintenanceBackupFilesDeleteHandler");
            _DeviceIdentityService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IDeviceIdentityService>() ?? throw new ArgumentNullException("deviceIdentityService");
            _RestartRequiredService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IRestartRequiredService>() ?? throw new ArgumentNullException("restartRequiredService");
            // The lifecycle is the only dependency handed in from outside, and it gets the same
            // null check as the resolved services.
            _DeviceControllerLifecycle = deviceControllerLifecycle ?? throw new ArgumentNullException(nameof(deviceControllerLifecycle));
        }
        
        public IActionResult Index()
        {
            try
            {
                // The overview model is built from the current HttpContext; if that fails, the
                // user is sent back to the home page.
                CleanupUebersichtViewModel model = CleanupUebersichtViewModel.Create(HttpContext);
                return View(model);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Cleanup", ex);
                ModelState.AddModelError("", ex.Message);
                return RedirectToAction("Index", "Home");
            }
        }


        [HttpPost]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult AllDatabases()
        {
            try
            {
                _logger.LORVENIAInfo("Cleanup.AllDatabases started ...");

                // The call's return value is discarded, so the action answers OK as soon as the
                // call returns; IsCleanupAllRunning reports the service's running state
                // separately.
                _CleanupDatabaseService.CleanupAllDatabasesAsTask();

                return Json(new Response<HttpStatusCode>(HttpStatusCode.OK));
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Cleanup.AllDatabases", ex);
                ModelState.AddModelError("", ex.Message);
                return BadRequest(ex.Message);
            }
        }

        [HttpPost]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult IsCleanupAllRunning()
        {            
            try
            {
                // Returns the current flag wrapped in a Response so that callers can query cleanup
                // status between calls.
                bool isCleanupAllRunning = _CleanupDatabaseService.IsCleanupAllRunning();
                return Json(new Response<bool>(isCleanupAllRunning));
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("IsCleanupAllRunning", ex);
                ModelState.AddModelError("", ex.Message);
                return BadRequest(ex.Message);                
            }
        }

        [HttpPost]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult CheckDatabases()
        {
            try
            {
                // The check results are serialized unchanged as a JSON array.
                DatabaseCheckResultModel[] result = _DatabaseMaintenanceCheckHandler.CheckDatabases();
                return Json(result);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Cleanup.CheckDatabases", ex);
                return BadRequest(ex.Message);                
            }
        }

        [HttpPost]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult RepairDatabase(string databaseName)
        {
            // Lets the catch block tell whether Stop succeeded; if Stop itself throws, no restart
            // is attempted.
            bool lifecycleWasStopped = false;

            try
            {
                _logger.LORVENIAInfo("Cleanup.RepairDatabase '{0}' started ...", databaseName);

                // The lifecycle is stopped before the repair, using the action name as its source.
                _DeviceControllerLifecycle.Stop(nameof(RepairDatabase));
                lifecycleWasStopped = true;

                DatabaseRepairResultModel result = _DatabaseMaintenanceRepairHandler.RepairDatabase(databaseName);

                // After a successful repair the lifecycle is deliberately left stopped; it is
                // started again only when the repair reports failure.
                if (!result.IsRepaired)
                {
                    TryRestartDeviceControllerLifecycle(nameof(RepairDatabase));
                }

                return Json(result);
            }
            catch (Exception ex)
            {
                // An exception thrown after the stop, during the repair or while building the
                // result, still brings the lifecycle back up before the 400 is returned.
                if (lifecycleWasStopped)
                {
                    TryRestartDeviceControllerLifecycle(nameof(RepairDatabase));
                }

                _logger.LORVENIAFatal("Cleanup.RepairDatabase", ex);
                return BadRequest(ex.Message);
            }
            finally
            {
                // Runs on every path, including success, failed repair, and an exception thrown
                // before the lifecycle was stopped.
                _RestartRequiredService.SetRestartDeviceIsRequired();
            }
        }

        /// <summary>
        /// Restart exceptions are logged and swallowed so that they never replace the repair result
        /// or error that the action returns; the same helper serves both the failed-result path and
        /// the exception path.
        /// </summary>
        private void TryRestartDeviceControllerLifecycle(string source)
        {
            try
            {
                _logger.LORVENIAInfo("Cleanup.{0}: restart device lifecycle after failed database repair ...", source);
                _DeviceControllerLifecycle.Start();
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Cleanup.{0}: restart device lifecycle after failed database repair failed", ex, source);
            }
        }

        [HttpPost]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult DatabaseBackupFiles()
        {
            try
            {
                return Json(_DatabaseMaintenanceBackupFilesGetHandler.GetBackupFiles());
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Cleanup.DatabaseBackupFiles", ex);
                return BadRequest(ex.Message);
            }
        }

        [HttpGet]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult DownloadDatabaseBackupFiles()
        {
            // Declared outside the try so that the catch block can dispose a partly written
            // archive stream.
            MemoryStream stream = null;

            try
            {
                DatabaseBackupFileModel[] backupFiles = _DatabaseMaintenanceBackupFilesGetHandler.GetBackupFiles();

                // With no backup files, a 400 with a message is returned instead of an empty
                // archive.
                if (backupFiles.Length == 0)
                {
                    return BadRequest("Keine Datenbank-Backupfiles vorhanden.");
                }

                stream = new MemoryStream();

                // The archive leaves the memory stream open so that disposing the archive, which
                // finishes writing the zip, does not close the stream that is returned as the
                // download.
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, leaveOpen: true))
                {
                    foreach (DatabaseBackupFileModel backupFile in backupFiles)
                    {
                        // Each backup file becomes one entry named by its FileName, compressed
                        // with the fastest level to keep the request short.
                        ZipArchiveEntry zipEntry = zip.CreateEntry(backupFile.FileName, CompressionLevel.Fastest);

                        // The source file is opened by its FilePath, so a missing or locked file
                        // throws and the whole download fails with a 400.
                        using (Stream zipEntryStream = zipEntry.Open())
                        using (FileStream fileStream = System.IO.File.OpenRead(backupFile.FilePath))
                        {
                            fileStream.CopyTo(zipEntryStream);
                        }
                    }
                }

                // Rewinds the stream after the archive is finished so that the response is read
                // from the first byte.
                stream.Position = 0;

                string fileName = CreateDatabaseBackupFilesDownloadFileName();

                // The file result takes over the stream and disposes it after the response is
                // written, which is why the success path does not dispose it.
                return File(stream, "application/zip", fileName);
            }
            catch (Exception ex)
            {
                // The stream is disposed only on failure, because no result will own it.
                stream?.Dispose();

                _logger.LORVENIAFatal("Cleanup.DownloadDatabaseBackupFiles", ex);
                return BadRequest(ex.Message);
            }
        }

        private string CreateDatabaseBackupFilesDownloadFileName()
        {
            // Identity may be null; the missing parts then become empty, e.g.
            // "LORVENIA_DatabaseBackupFiles_202401011230___.zip".
            string serialNumber = _DeviceIdentityService.GetDeviceIdentity()?.SerialNumber;
            // The identity is fetched a second time here, so serial number and type come from two
            // separate calls.
            string typeName = _DeviceIdentityService.GetDeviceIdentity()?.DeviceType;

            // The timestamp uses local time down to the minute, so two downloads within the same
            // minute get the same name.
            return $"LORVENIA_DatabaseBackupFiles_{DateTime.Now.ToString("yyyyMMddHHmm")}_{typeName}_{serialNumber}_.zip";
        }

        [HttpPost]
        [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
        public IActionResult DeleteDatabaseBackupFiles()
        {
            try
            {
                _DatabaseMaintenanceBackupFilesDeleteHandler.DeleteBackupFiles();
                // After deleting, the current list is returned so the client sees what remains, an
                // empty array when every file was removed.
                return Json(_DatabaseMaintenanceBackupFilesGetHandler.GetBackupFiles());
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("Cleanup.DeleteDatabaseBackupFiles", ex);
                return BadRequest(ex.Message);
            }
        }
    }
}
