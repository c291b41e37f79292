using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using System.Reflection;
using Unity;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Devicecontroller.WebApp.Views
{
    /// <summary>
    /// The page FirmwareUpdate/RedirectStartUpdate leads to once the program itself (container type NetcoreApp) is
    /// prepared; its "noCheck=true" says that action has checked the preparation already, so the page checks nothing
    /// more. It lists the prepared files, installs or deletes them, as UpdateCertificates does for certificates.
    /// </summary>
    public class FirmwareUploadModel : PageModel
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameWebApp);

        private readonly IUpdateNetcoreAppService _UpdateNetcoreAppService;

        /// <summary>
        /// Razor Pages creates this model through its parameterless constructor, so the service is
        /// resolved from the Unity container here. A null resolution throws.
        /// </summary>
        public FirmwareUploadModel()
        {
            var updateNetcoreAppService = UnityConfigWebApp
                                                .GetConfiguredContainer()
                                                .Resolve<IUpdateNetcoreAppService>();

            _UpdateNetcoreAppService = updateNetcoreAppService ?? throw new ArgumentNullException(nameof(updateNetcoreAppService));
        }

        /// <summary>
        /// Empty rather than null, so the page renders an empty list when reading the files failed.
        /// </summary>
        public string[] FileNames { get; private set; } = new string[0];

        /// <summary>
        /// Null until an installation ran.
        /// </summary>
        public bool? IsExecutedSuccessful { get; private set; }

        public void OnGet()
        {
            try
            {
                ReadPreparedFiles();
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("FirmwareUpload.OnGet Fehler", e);
                ModelState.AddModelError("", e.Message);
            }
        }

        public void OnPostStartUpdate()
        {
            try
            {
                IsExecutedSuccessful = _UpdateNetcoreAppService.StartUpdate();
                // The files are read again after installing, so the page lists what is left. A
                // page model lives for one request, so after an exception the list stays empty.
                ReadPreparedFiles();
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("FirmwareUpload.StartUpdate Fehler", e);
                ModelState.AddModelError("", e.Message);
                IsExecutedSuccessful = false;
            }
        }

        public IActionResult OnPostDeleteFiles()
        {
            try
            {
                _UpdateNetcoreAppService.DeletePreparedFilesDirectory();
                // The redirect turns the post into a GET, so reloading the page does not delete
                // again. On error, the page is rendered with the error and an empty list.
                return RedirectToPage();
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("FirmwareUpload.DeleteFiles Fehler", e);
                ModelState.AddModelError("", e.Message);
                return Page();
            }
        }

        private void ReadPreparedFiles()
        {
            FileNames = _UpdateNetcoreAppService.GetAllPreparedFiles().Select(f => f.Name).ToArray();
        }
    }
}
