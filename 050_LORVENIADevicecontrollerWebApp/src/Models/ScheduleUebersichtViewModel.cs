/*
 * Builds the schedule overview page by turning each business schedule into a row view model that
 * carries the same cancel action. A missing title falls back to the localized schedule index
 * title.
 */
using System.Collections.Generic;
using System.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class ScheduleUebersichtViewModel
    {
        public ScheduleViewModel[] Schedules { get; set; } = new ScheduleViewModel[0];

        /// <summary>
        /// The action of this overview, so that an edit returns to it.
        /// </summary>
        public string CancelAction { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// A null schedule list gives an empty array. cancelAction is handed to every row as well
        /// as stored here.
        /// </summary>
        public static ScheduleUebersichtViewModel Create(List<ScheduleModel> schedules, string cancelAction = null, string title = null)
        {
            return new ScheduleUebersichtViewModel
            {
                Schedules = (schedules ?? new List<ScheduleModel>()).Select(s => ScheduleViewModel.CreateViewModel(s, cancelAction)).ToArray(),
                CancelAction = cancelAction,
                Title = title ?? Resources.WebAppText.Schedule_Index_ViewTitle
            };
        }
    }
}
