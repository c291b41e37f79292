/*
 * Converts schedules between two shapes. The business model stores the interval and start time as
 * nullable tick counts and the active days as a list of DayOfWeek values. The edit form uses
 * TimeSpan values and a seven-flag array. CreateViewModel fills the form from the model after the
 * generic mapping. CreateModel goes the other way after WriteModel has mapped the common fields
 * and stamped the change time and user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// One background job schedule: none, every interval, or daily at a start time on the chosen weekdays.
    /// </summary>
    public class ScheduleViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.ScheduleViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.ScheduleViewModel_Type_Display), ResourceType = typeof(WebAppText))]
        public EnumScheduleType Type { get; set; }

        [Display(Name = nameof(WebAppText.ScheduleViewModel_Interval_Display), ResourceType = typeof(WebAppText))]
        public TimeSpan Interval { get; set; }

        [Display(Name = nameof(WebAppText.ScheduleViewModel_StartTime_Display), ResourceType = typeof(WebAppText))]
        public TimeSpan StartTime { get; set; }

        /// <summary>
        /// One flag per weekday, Sunday first (DayOfWeek order).
        /// </summary>
        [Display(Name = nameof(WebAppText.ScheduleViewModel_Days), ResourceType = typeof(WebAppText))]
        public bool[] Days { get; set; } = new bool[7];

        /// <summary>
        /// Read from the current culture when the object is created. DayNames is indexed by
        /// DayOfWeek, Sunday first, so it lines up with Days index by index.
        /// </summary>
        public string[] DayNames { get; set; } = CultureInfo.CurrentCulture.DateTimeFormat.DayNames;

        public bool IsSystemSchedule { get; set; }

        [Display(Name = nameof(WebAppText.ScheduleViewModel_IsEnabledEinstellung_Display), ResourceType = typeof(WebAppText))]
        public bool IsEnabledEinstellung { get; set; }

        public string EinstellungName { get; set; }

        [Display(Name = nameof(WebAppText.ScheduleViewModel_IsEnabledSyncManagement_Display), ResourceType = typeof(WebAppText))]
        public bool? IsEnabledSyncManagement { get; set; }

        public IEnumerable<SelectListItem> ScheduleTypeDropDownItems { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// The overview (IndexProfiles or IndexEvents) that the edit form returns to.
        /// </summary>
        public string CancelAction { get; set; }

        /// <summary>
        /// The model must not be null, because its tick and day properties are read directly after
        /// mapping.
        /// </summary>
        public static ScheduleViewModel CreateViewModel(ScheduleModel model, string cancelAction)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<ScheduleModel, ScheduleViewModel>(model);
            // These assignments replace whatever the mapper set for the two spans. A missing tick
            // count shows as a zero span. For example, 36,000,000,000 ticks becomes one hour.
            viewModel.Interval = model.IntervalInTicks.HasValue ? TimeSpan.FromTicks(model.IntervalInTicks.Value) : TimeSpan.Zero;
            viewModel.StartTime = model.StartTimeInTicks.HasValue ? TimeSpan.FromTicks(model.StartTimeInTicks.Value) : TimeSpan.Zero;
            // Index d stands for (DayOfWeek)d. A model with Monday and Friday gives true at 1 and
            // 5 and false elsewhere. A null Days list makes all seven flags false, because the
            // null-conditional yields null and null == true is false.
            viewModel.Days = Enumerable.Range(0, 7).Select(d => model.Days?.Contains((DayOfWeek)d) == true).ToArray();
            // The type drop-down is built for the model's current type.
            viewModel.ScheduleTypeDropDownItems = CreateDropDownItems.GetScheduleTypeDropDownItems(model.Type);
            viewModel.CancelAction = cancelAction;
            return viewModel;
        }

        /// <summary>
        /// The posted form as business model: the time spans as ticks and the checked weekdays.
        /// </summary>
        public ScheduleModel CreateModel(HttpContext httpContext)
        {
            // Maps the common fields and sets LastChange and LastModifier from the current time
            // and the signed-in user. The lines below then set the schedule-specific values.
            var model = WriteModel<ScheduleViewModel, ScheduleModel>(httpContext);
            // Both spans are always written as ticks, so a zero span is stored as 0 rather than
            // null. A missing value therefore comes back as zero after a round trip.
            model.IntervalInTicks = Interval.Ticks;
            model.StartTimeInTicks = StartTime.Ticks;
            // Turns the flags back into days. A null array gives no days, and indexes past a short
            // array are skipped. Flags true at 0 and 6 give Sunday and Saturday. Entries beyond
            // the seventh are ignored, because the range stops at 6.
            model.Days = Enumerable.Range(0, 7).Where(d => Days != null && d < Days.Length && Days[d]).Select(d => (DayOfWeek)d).ToList();
            return model;
        }
    }
}
