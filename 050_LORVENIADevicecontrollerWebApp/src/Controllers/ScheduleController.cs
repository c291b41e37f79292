/*
 * Lists schedules and edits them through the schedule service resolved from Unity. IndexProfiles
 * and IndexEvents both render the shared Index view. Which schedules and which title appear
 * depends on the EnvironmentStateHelper flags. Edit refuses system schedules; the POST saves the
 * model built from the posted view model and redirects to the action named in its CancelAction.
 * Errors are shown as model-wide errors on the page.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using log4net;
using Microsoft.AspNetCore.Mvc;
using System.Reflection;
using Unity;

namespace LORVENIA.Devicecontroller.WebApp.Controllers
{
    public class ScheduleController : Controller
    {
        private readonly IScheduleService _ScheduleService; 

        static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

        public ScheduleController()
        { 
            var scheduleService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IScheduleService>();  

            _ScheduleService = scheduleService ?? throw new ArgumentNullException(nameof(scheduleService));
        }

        #region IndexProfiles
        /// <summary>
        /// On failure the Index view gets a model created from null and the exception text plus two
        /// spaces as a model-wide error.
        /// </summary>
        public IActionResult IndexProfiles()
        {
            try
            {
                var viewModel = CreateProfileUebersichtViewModel();
                return View("Index", viewModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(GetType().Name, ex);
                var viewModel = ScheduleUebersichtViewModel.Create(null);
                ModelState.AddModelError("", ex.Message + "  ");
                return View("Index", viewModel);
            }
        }

        #endregion IndexProfiles

        #region IndexEvents
        /// <summary>
        /// Works the same way as IndexProfiles, but for the Events schedule.
        /// </summary>
        public IActionResult IndexEvents()
        {
            try
            {
                var viewModel = CreateEventsUebersichtViewModel();
                return View("Index",viewModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(GetType().Name, ex);
                var viewModel = ScheduleUebersichtViewModel.Create(null);
                ModelState.AddModelError("", ex.Message + "  ");
                return View("Index", viewModel);
            }
        }
        #endregion IndexEvents


        #region Edit
        /// <summary>
        /// cancelaction is carried into the view model, so the POST later knows where to return. A
        /// system schedule is rejected by throwing into the shared catch. A null result from Get
        /// also ends there, as a NullReferenceException. The error path always renders the profile
        /// overview; if that overview itself throws, the exception leaves the action.
        /// </summary>
        public IActionResult Edit(Guid id, string cancelaction)
        {
            try
            {
                var model = _ScheduleService.Get(id);
                if (model.IsSystemSchedule)
                {
                    throw new Exception("SystemSchedule cannot be edited.");
                }

                var viewModel = ScheduleViewModel.CreateViewModel(model, cancelaction);
                return View(viewModel);
            }
            catch (Exception ex)
            {
                _logger.LORVENIAFatal(GetType().Name, ex);
                var viewModel = CreateProfileUebersichtViewModel();
                ModelState.AddModelError("", ex.Message + "  ");
                return View("Index", viewModel);
            }

        }

        [HttpPost()]
        [ValidateAntiForgeryToken()]
        public IActionResult Edit(ScheduleViewModel viewModel)
        {
            try
            {
                // The model is built with the HttpContext; failures are not logged here, and the
                // posted view model is shown again with the message.
                var model = viewModel.CreateModel(HttpContext); 
                _ScheduleService.Edit(model);
                // The redirect target is the CancelAction value that came back in the posted form.
                return RedirectToAction(viewModel.CancelAction);
            }
            catch (Exception ex)
            {
                ModelState.AddModelError("", ex.Message);
                return View(viewModel);
            }

        }

        #endregion Edit

        /// <summary>
        /// Picks the schedules by flag. Main is added when TC is available or the ZT
        /// Programmierstation is enabled; Zeitdaten is added when ZT is available; a schedule the
        /// service does not return is left out. For example, with ZT available and TC not, the list
        /// holds only Zeitdaten.
        /// </summary>
        private ScheduleUebersichtViewModel CreateProfileUebersichtViewModel()
        {
            List<ScheduleModel> schedules = new List<ScheduleModel>();

            if (EnvironmentStateHelper.IsTCAvailable()
                || EnvironmentStateHelper.IsZTProgrammierstationEnabled())
            {
                var mainScheduleModel = _ScheduleService.GetByName(EnumScheduleName.Main.ToString());
                if (mainScheduleModel != null)
                {
                    schedules.Add(mainScheduleModel);
                }

            }
            if (EnvironmentStateHelper.IsZTAvailable())
            {
                var zeitdatenschedule = _ScheduleService.GetByName(EnumScheduleName.Zeitdaten.ToString());
                if (zeitdatenschedule != null)
                {
                    schedules.Add(zeitdatenschedule);
                }
            }


            string title;
            // Picks the title by flag. Both TC and ZT, or the Programmierstation enabled, gives
            // the base title alone. ZT alone appends the Zeiterfassungsprofil title, and TC alone
            // appends the BerechtigungsProfil title. None of them gives the base title.
            if ((EnvironmentStateHelper.IsTCAvailable()
                    && EnvironmentStateHelper.IsZTAvailable())
                || EnvironmentStateHelper.IsZTProgrammierstationEnabled())
            {
                title = WebAppText.Schedule_Index_ViewTitle;
            } else if (EnvironmentStateHelper.IsZTAvailable())
            {
                title = WebAppText.Schedule_Index_ViewTitle 
                    + " " 
                    + WebAppText.Zeiterfassungsprofil_Index_ViewTitle;

            } else if (EnvironmentStateHelper.IsTCAvailable())
            {
                title = WebAppText.Schedule_Index_ViewTitle 
                    + " " 
                    + WebAppText.BerechtigungsProfil_Index_ViewTitle;
            } else
            {
                title = WebAppText.Schedule_Index_ViewTitle;
            }

            return ScheduleUebersichtViewModel.Create(schedules,nameof(IndexProfiles), title);
        }

        /// <summary>
        /// Holds at most the one schedule named Events, despite the variable name
        /// zeitdatenschedule; the title joins two resource texts with a space.
        /// </summary>
        private ScheduleUebersichtViewModel CreateEventsUebersichtViewModel()
        {
            List<ScheduleModel> schedules = new List<ScheduleModel>();

            var zeitdatenschedule = _ScheduleService.GetByName(EnumScheduleName.Events.ToString());
            if (zeitdatenschedule != null)
            {
                schedules.Add(zeitdatenschedule);
            }
 
            return ScheduleUebersichtViewModel.Create(schedules, nameof(IndexEvents), WebAppText.Schedule_IndexEvents_ViewTitle + " " + WebAppText.EreignisLog_IndexSync_ViewTitle);
        }
    }
}
