/*
 * Serves the error-report page and its JSON endpoints, handing all real work to an error-reporting
 * service resolved from the Unity container. Index renders a form prefilled with the subject and
 * recipient the service supplies. CreateAndSend validates the posted form, maps it to the service
 * model and starts report creation, while GetResult returns whatever result the service currently
 * holds. DownloadFile streams a zip archive whose name the service chooses. The JSON endpoints
 * report failures as status 400 with a Message property, and the page actions show them as
 * form-wide model errors.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Linq;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class ErrorReportingController : Controller
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        private readonly IErrorReportingService _ErrorReportingService;

        /// <summary>
        /// The service comes from the container rather than from constructor parameters; a null
        /// resolution fails construction with ArgumentNullException.
        /// </summary>
        public ErrorReportingController()
        {
            var errorReportService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IErrorReportingService>();
            _ErrorReportingService = errorReportService ?? throw new ArgumentNullException(nameof(errorReportService));
        }


        [HttpGet]
        public IActionResult Index()
        {
            try
            {
                var viewModel = CreateUebersichtViewModel();
                return View(viewModel);
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("", exc);
                // On failure the page still renders, with an empty model and the exception message
                // shown as a form-wide error.
                var viewModelErr = new ErrorReportingUebersichtViewModel();
                ModelState.AddModelError("", exc.Message);
                return View(viewModelErr);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public IActionResult CreateAndSend(ErrorReportingUebersichtViewModel vm)
        {
            try
            {
                if (ModelState.IsValid == false)
                {
                    // All validation messages are concatenated with no separator, so "Subject
                    // missing." and "Email invalid." arrive as "Subject missing.Email invalid.".
                    string[] errorList = ModelState.Values.SelectMany(v => v.Errors)
                                                    .Select(v => v.ErrorMessage)
                                                    .ToArray();

                    return new JsonResult(new { Message = string.Join(string.Empty, errorList) })
                    {
                        StatusCode = StatusCodes.Status400BadRequest
                    };
                }

                // The form model is converted with the shared mapper before it reaches the
                // service. The success response carries no data, only status 200.
                var errorReportingModel = MapConfigWebApp.GetMapper().Map<ErrorReportingUebersichtViewModel, ErrorReportingModel>(vm);
                _ErrorReportingService.StartCreateAndSendErrorReport(errorReportingModel);

                return new JsonResult(null)
                {
                    StatusCode = StatusCodes.Status200OK
                };
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("ErrorReportingController.CreateAndSendAsync", ex);
                return new JsonResult(new { Message = ex.Message })
                {
                    StatusCode = StatusCodes.Status400BadRequest
                };
            }
        }

        [HttpGet]
        public IActionResult GetResult()
        {
            try
            {
                // The service's result is serialized as it is; this action does not check whether
                // report creation has finished.
                var result = _ErrorReportingService.GetResult();
                return new JsonResult(result)
                {
                    StatusCode = StatusCodes.Status200OK
                };
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal("ErrorReportingController.GetResult", ex);
                return new JsonResult(new { Message = ex.Message })
                {
                    StatusCode = StatusCodes.Status400BadRequest
                };
            }
        }

        [HttpGet]
        public IActionResult DownloadFile(string filePathBase64)
        {
            try
            {
                // The Base64 path parameter is handed to the service unchanged. The download name
                // comes from a separate service call, not from that path.
                var fileStream = _ErrorReportingService.Download(filePathBase64);
                var filename = _ErrorReportingService.CreateFileName();

                return File(fileStream, "application/zip", filename);
            }
            catch (Exception exc)
            {
                _logger.LORVENIAFatal("ErrorReportingController.CreateAndSendAsync", exc);

                // On failure it falls back to the Index view with a freshly built model, so the
                // error appears on the usual page.
                var viewModel = CreateUebersichtViewModel();

                ModelState.AddModelError("", exc.Message);
                return View("Index", viewModel);
            }
        }

        private ErrorReportingUebersichtViewModel CreateUebersichtViewModel()
        {
            return ErrorReportingUebersichtViewModel.Create(_ErrorReportingService.CreateEmailSubject(), _ErrorReportingService.GetToEmail());
        }
    }
}
