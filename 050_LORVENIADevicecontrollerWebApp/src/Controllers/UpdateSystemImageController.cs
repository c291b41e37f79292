/*
 * Shows a read-only page of the files prepared for a system image update, taken from
 * IUpdateSystemImageService in the Unity container. Any failure is logged as fatal, and the page
 * is shown with an empty view model and the error message. No action here starts or changes
 * anything.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class UpdateSystemImageController : Controller
    {
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameWebApp);

        private readonly IUpdateSystemImageService _UpdateSystemImageService;

        public UpdateSystemImageController()
        {
            var updateSystemImageService = UnityConfigWebApp
                                                .GetConfiguredContainer()
                                                .Resolve<IUpdateSystemImageService>();

            // A null result from the container throws with the local variable's name.
            _UpdateSystemImageService = updateSystemImageService ?? throw new ArgumentNullException(nameof(updateSystemImageService));
        }

        [HttpGet]
        public IActionResult Index()
        {
            try
            {
                // The prepared files are read fresh on each call to Index.
                var vorbereiteteDateien = _UpdateSystemImageService.GetAllPreparedFiles();
                var viewModel = UpdateSystemImageViewModel.Create(vorbereiteteDateien);
                return View(viewModel);
            }
            catch (Exception e)
            {
                _logger.LORVENIAFatal("FirmwareUpdate.IndexUpdateSystemImage Fehler", e);
                ModelState.AddModelError("", e.Message);
                // The parameterless Create gives the view an empty model, so the page still
                // renders next to the error.
                var viewModel = UpdateSystemImageViewModel.Create();
                return View(viewModel);
            }
        }
    }
}
