/*
 * Manages the time-recording profile XML on the device. It shows its status, pulls a new profile
 * from DataHub, accepts a manually uploaded profile and serves the current profile as a download.
 * Four services come from the Unity container in the constructor, and ShowXml resolves
 * ISystemService when it is called. Every path except a successful ShowXml ends in the Index view
 * built by CreateViewModel, which reads terminal state, the last DataHub run, whether a profile
 * file exists and the device registration. Errors are added to ModelState under an empty key so
 * the Index view shows them.
 */
using System;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.WorkerServices;
using log4net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class ZeiterfassungsprofilController : Controller
{
    private static readonly ILog _logger =
        LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

    private readonly IZWMBusinessService _ZwmBusinessService;
    private readonly IDataHubZEMessageBusinessService _DataHubZEMessageBusinessService;
    private readonly ITerminalStateService _TerminalStateService;
    private readonly IDeviceRegisterService _DeviceRegisterService;

    /// <summary>
    /// A null result from the container for any of the four services throws ArgumentNullException.
    /// </summary>
    public ZeiterfassungsprofilController()
    {
        _ZwmBusinessService = UnityConfigWebApp.GetConfiguredContainer()
                                  .Resolve<IZWMBusinessService>() ??
                              throw new ArgumentNullException("zWMBusinessService");

        _DataHubZEMessageBusinessService = UnityConfigWebApp.GetConfiguredContainer()
                                               .Resolve<IDataHubZEMessageBusinessService>() ??
                                           throw new ArgumentNullException("dataHubZEMessageBusiness");

        _TerminalStateService = UnityConfigWebApp.GetConfiguredContainer()
                                    .Resolve<ITerminalStateService>() ??
                                throw new ArgumentNullException("terminalStateService");

        _DeviceRegisterService = UnityConfigWebApp.GetConfiguredContainer()
                                     .Resolve<IDeviceRegisterService>() ??
                                 throw new ArgumentNullException("deviceRegisterService");
    }

    public IActionResult Index()
    {
        try
        {
            var vm = CreateViewModel();
            return View(vm);
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("Zeiterfassungsprofil Download", ex);
            // The fallback uses the parameterless factory because CreateViewModel, which queries
            // the services, may be what failed.
            var vm = ZTZeiterfassungsprofilViewModel.Create();

            ModelState.AddModelError(string.Empty, ex.Message + @"  ");
            return View(vm);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult DownloadFromDataHub()
    {
        try
        {
            // The string marks who started the sync; the two flags are passed through unchanged.
            var result = _DataHubZEMessageBusinessService.SyncZEProfil("User from WebApp", true, true);
            switch (result)
            {
                // NoNewData and OK both render Index with the result and no error; the result is
                // passed to the model so the view can show the outcome.
                case EnumWorkerServiceResult.NoNewData:
                    var viewModelNichtsZuSyncen = CreateViewModel(result);
                    return View("Index", viewModelNichtsZuSyncen);

                case EnumWorkerServiceResult.OK:
                    var viewModelOk = CreateViewModel(result);
                    return View("Index", viewModelOk);

                // Every other result is logged as an error and shown by name in the message, e.g.
                // "Error: <result>. See logfile for details."
                default:
                    _logger.LORVENIAError("Error Download Zeiterfassungsprofil from DataHub");
                    var vm = CreateViewModel(result);
                    ModelState.AddModelError(string.Empty, "Error: " + result + ". See logfile for details.");
                    return View("Index", vm);
            }
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal("Zeiterfassungsprofil Download", ex);
            var vm = CreateViewModel();

            ModelState.AddModelError(string.Empty, ex.Message + @"  ");
            return View("Index", vm);
        }
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public IActionResult Upload(ZTZeiterfassungsprofilViewModel vm)
    {
        var uploadedFile = vm.RegelFile;
        // Manual uploads always run with schema validation turned on.
        return Upload(uploadedFile, true);
    }

    public IActionResult ShowXml()
    {
        try
        {
            var messageFileBuffer = _ZwmBusinessService.GetZEProfileXmlFileContent();
            // A null buffer means no profile is stored; the user gets the Index view with an error
            // instead of an empty download.
            if (messageFileBuffer == null)
            {
                var vm = CreateViewModel();
                ModelState.AddModelError(string.Empty, @"File not exists");
                return View("Index", vm);
            }

            var nameBuilder = UnityConfigWebApp.GetConfiguredContainer()
                                  .Resolve<ISystemService>() ??
                              throw new ArgumentNullException("systemService");

            // The last employee sync time dates the file name; a value at or below MinValue means
            // none was recorded, so the current time is used.
            var downloadTime = _TerminalStateService.Get().LetztesSyncMitarbeiter;
            if (downloadTime <= DateTimeOffset.MinValue)
            {
                downloadTime = DateTimeOffset.Now;
            }

            var deviceName = nameBuilder.Get()?.DeviceNameZT;
            // The timestamp is to the minute (yyyyMMddHHmm). If the device name is null, the
            // interpolation leaves it empty and the name ends in "_.xml".
            var fileName =
                $"LORVENIA_ZEProfil_{downloadTime:yyyyMMddHHmm}_{deviceName}.xml";

            return File(messageFileBuffer, "text/xml", fileName);
        }
        catch (BusinessLayerException ex)
        {
            var vm = CreateViewModel();
            ModelState.AddModelError(string.Empty, ex.Message);
            return View("Index", vm);
        }
    }

    #region Controller Functions

    /// <summary>
    /// Reads the uploaded file, detects whether it is signed, and passes the bytes to
    /// UpdateZEProfil with the current time, the signature flag and the schema-validation flag. A
    /// false result or any exception renders Index with a message; success renders Index showing
    /// the file's name and size.
    /// </summary>
    private IActionResult Upload(IFormFile uploadedFile, bool isEnabledSchemaValidation)
    {
        try
        {
            if (uploadedFile == null)
            {
                // Thrown inside the outer try, so a missing file is shown through the catch below
                // like any other error.
                throw new BusinessLayerException("Bitte Datei wählen");
            }

            var fileContent = GetFileContent(uploadedFile);
            try
            {
                // The signature check reads the raw bytes, so the service gets the flag with the
                // content instead of working it out itself.
                var isFileSigned = SigningHelper.CheckIsXmlProfileBufferSigned(fileContent);
                var isSuccessful = _ZwmBusinessService.UpdateZEProfil(fileContent, DateTimeOffset.Now, isFileSigned,
                    isEnabledSchemaValidation);

                if (!isSuccessful)
                {
                    var errorMessage = WebAppText.Zeiterfassungsprofil_Index_Load_Error_Message +
                                       " Zeiterfassungsprofil: " + uploadedFile.FileName;
                    // A rejected profile is logged at Info level only, while exceptions are logged
                    // at Error level below.
                    _logger.Info(errorMessage);

                    var vm = CreateViewModel();
                    ModelState.AddModelError(string.Empty, errorMessage);
                    return View("Index", vm);
                }
            }
            finally
            {
                // Clears the local reference to the uploaded bytes after the update, both on
                // success and on failure.
                fileContent = null;
            }

            var viewModelOk = CreateViewModel();
            // Only the success path sets the file name and byte length, so the view can confirm
            // what was loaded.
            viewModelOk.FileName = uploadedFile.FileName;
            viewModelOk.ContentLength = uploadedFile.Length;

            return View("Index", viewModelOk);
        }
        catch (Exception ex)
        {
            // The null-conditional keeps the log call from failing when the exception came from a
            // missing file.
            _logger.Error(ex.Message + @" " + uploadedFile?.FileName);
            var vm = CreateViewModel();

            ModelState.AddModelError(string.Empty, ex.Message + @"  ");
            return View("Index", vm);
        }
    }

    /// <summary>
    /// Copies the whole upload into memory and returns it as one array.
    /// </summary>
    private byte[] GetFileContent(IFormFile uploadedFile)
    {
        byte[] fileContent = null;

        using (var ms = new System.IO.MemoryStream())
        {
            uploadedFile.CopyTo(ms);
            fileContent = ms.ToArray();
        }

        return fileContent;
    }

    #endregion

    #region Private Implementation

    /// <summary>
    /// A null downloadResult, the default used everywhere except DownloadFromDataHub, means no sync
    /// was attempted in this request.
    /// </summary>
    private ZTZeiterfassungsprofilViewModel CreateViewModel(EnumWorkerServiceResult? downloadResult = null)
    {
        var state = _TerminalStateService.Get();
        // The employee count from the terminal state is passed on as the terminal info.
        var terminalinfo = state.AnzahlMitarbeiter;

        var dateTimeOfLastCheckForData = GetLastCheckForProfile();
        var profileExists = _ZwmBusinessService.ExistsZEProfileXmlFile();

        return ZTZeiterfassungsprofilViewModel.Create(state.LetztesSyncMitarbeiter, dateTimeOfLastCheckForData,
            profileExists, _DeviceRegisterService.GetRegisterDeviceModel(), terminalinfo, downloadResult);
    }

    private DateTimeOffset GetLastCheckForProfile()
    {
        // LastRun of the DataHub message service is used as the time profile data was last
        // checked.
        return _DataHubZEMessageBusinessService.LastRun;
    }
    #endregion
}
