/*
 * Runs speed tests against data hub services from the web UI. Index lists the hubs from the
 * speedtest service. The POST actions start a test for all hubs or for one service token, or
 * cancel it, and answer with a small JSON status. GetResult returns the current summary, mapped
 * through AutoMapper, for the page to poll. Every response is marked not to be cached or stored,
 * so each poll reaches the server.
 */
using AutoMapper;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using System.Net;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class SpeedtestController : Controller
    {
        private readonly ISpeedtestService _SpeedtestService;

        static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        public SpeedtestController()
        {
            // A null result from the Unity container stops construction, so the actions can use
            // the service without null checks.
            _SpeedtestService = UnityConfigWebApp.GetConfiguredContainer().Resolve<ISpeedtestService>() ?? throw new ArgumentNullException(nameof(_SpeedtestService));
        }

        #region Index

        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)] // disables page cache
        public IActionResult Index()
        {
            try
            {
                // On failure an empty overview model is rendered with the exception text as a
                // model-wide error.
                var model = CreateSpeedtestUebersichtViewModel();
                return View(model);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(GetType().Name + "." + nameof(Index), ex);
                var model = SpeedtestUebersichtViewModel.Create();
                ModelState.AddModelError("", ex.Message);
                return View( model);
            }
        }


        #endregion Index

        #region StartSpeedtest

        [HttpPost]
        [ValidateAntiForgeryToken]
        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)] // disables page cache
        [ActionName(nameof(StartSpeedtest))]
        public IActionResult StartSpeedtest()
        {
            try
            {
                _logger.LORVENIAInfo("Speedtest ...");

                var dataHubServices = _SpeedtestService.GetDataHubServices();
                // A null hub list gives null tokens and a 400 reply. An empty list gives an empty
                // array, so StartTest is still called with no tokens. The text given to
                // ArgumentNullException becomes its parameter name, so it appears inside the
                // standard message.
                var dataHubServicesTokens = dataHubServices?.Select(s => s.ServiceToken).ToArray();
                if (dataHubServicesTokens == null)
                {
                    throw new ArgumentNullException("No DataHubs found");
                }

                _SpeedtestService.StartTest(dataHubServicesTokens);

                // Enum.GetName turns HttpStatusCode.OK into "OK", so the body is {"status":"OK"};
                // errors return 400 with the exception message as the status.
                return new OkObjectResult(new { status = Enum.GetName(typeof(HttpStatusCode), HttpStatusCode.OK) });
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(GetType().Name + "." + nameof(StartSpeedtest) + ": ", ex);
                ModelState.AddModelError("", ex.Message);
                return BadRequest(new { status = ex.Message });
            } 
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)] // disables page cache
        public IActionResult StopSpeedtest()
        {
            try
            {
                _logger.LORVENIADebug("StopSpeedtest ...");

                // Cancels through the service with no argument, so there is one test at a time to
                // stop.
                _SpeedtestService.CancelTest();

                return new OkObjectResult(new { status = Enum.GetName(typeof(HttpStatusCode), HttpStatusCode.OK) });
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(GetType().Name + "." + nameof(StopSpeedtest) + ": ", ex);
                ModelState.AddModelError("", ex.Message);
                return BadRequest(new { status = ex.Message });
            }
        }



        /// <summary>
        /// Tests one hub under the action name StartSpeedtestForServiceToken, so its route does not
        /// clash with the StartSpeedtest action that tests every hub.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)] // disables page cache
        [ActionName(nameof(StartSpeedtestForServiceToken))]
        public IActionResult StartSpeedtestForServiceToken(string datahubServiceToken)
        {
            // This check sits outside the try, so a blank token is not turned into a 400 JSON
            // reply; its exception leaves the action.
            if (string.IsNullOrWhiteSpace(datahubServiceToken))
            {
                throw new ArgumentNullException(nameof(datahubServiceToken));
            }

            try
            {
                _logger.LORVENIAInfo("Speedtest {0} ...", datahubServiceToken);

                // Wraps the single token in an array, so one hub is tested through the same
                // StartTest call used for all hubs.
                _SpeedtestService.StartTest(new string[] { datahubServiceToken });

                return new OkObjectResult(new { status = Enum.GetName(typeof(HttpStatusCode), HttpStatusCode.OK) });
            }
            catch (Exception ex)
            {
                // The log entry uses the StartSpeedtest name with the token appended.
                _logger.LORVENIAFatal(GetType().Name + "." + nameof(StartSpeedtest) + " "+ datahubServiceToken + ": ", ex);
                ModelState.AddModelError("", ex.Message);
                return BadRequest(new { status = ex.Message });
            } 
        }
        

        #endregion StartSpeedtest


        #region GetResult

        /// <summary>
        /// Polled by GET. The summary is mapped to SpeedtestServiceSummaryResultViewModel with the
        /// web app's AutoMapper configuration and returned as JSON with status 200. The
        /// null-conditional keeps the debug log from throwing when mapping yields null.
        /// </summary>
        [HttpGet]
        [ResponseCache(Location = ResponseCacheLocation.None, NoStore = true)] // disables page cache
        public IActionResult GetResult()
        {
            try
            {
                var summary = _SpeedtestService.GetResult();
                var model = Configuration.MapConfigWebApp.GetMapper().Map<SpeedtestServiceSummaryResultViewModel>(summary);

                _logger.LORVENIADebug("Speedtest.GetSpeedtestResult. Message '{0}'", model?.Message);
                return new JsonResult(model) { StatusCode = StatusCodes.Status200OK };
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(GetType().Name + "." + nameof(GetResult)+ ": ", ex);

                // Errors return a JSON status with code 400 instead of an error page.
                return new JsonResult(new { status = ex.Message }) { StatusCode = StatusCodes.Status400BadRequest };
            }
        }

        #endregion GetResult

        /// <summary>
        /// The overview model wraps whatever GetDataHubServices returns.
        /// </summary>
        private SpeedtestUebersichtViewModel CreateSpeedtestUebersichtViewModel()
        {
            var delivery = _SpeedtestService.GetDataHubServices();
            return SpeedtestUebersichtViewModel.Create(delivery);
        }
    }
}
