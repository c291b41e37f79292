/*
 * Carries the reboot page: an immediate reboot and an optional weekly automatic reboot, set as a
 * day of the week and a time string. Create(model) maps a stored RebootModel with the mapper from
 * MapConfigWebApp and falls back to an empty view when the model is null. A field initializer
 * builds the day drop-down for each new instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Reboot now, and the automatic weekly reboot (day and time "HH:mm").
    /// </summary>
    public class RebootViewModel : StandardViewModel
    {
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.RebootViewModel_IsEnabledAutoReboot_Display), ResourceType = typeof(WebAppText))]
        public bool IsEnabledAutoReboot { get; set; }

        [Display(Name = nameof(WebAppText.RebootViewModel_DayOfWeek_Display), ResourceType = typeof(WebAppText))]
        public DayOfWeek? DayOfWeekSetting { get; set; }

        [Display(Name = nameof(WebAppText.RebootViewModel_HoursMinutes_Display), ResourceType = typeof(WebAppText))]
        public string HoursMinutes { get; set; }

        /// <summary>
        /// Initialized per instance, so each view gets its own list.
        /// </summary>
        public IEnumerable<SelectListItem> DayOfWeekDropDownItems { get; set; } = CreateDayOfWeekDropDownItems();

        public static RebootViewModel Create()
        {
            return new RebootViewModel();
        }

        public static RebootViewModel Create(RebootModel model)
        {
            return model == null ? Create() : MapConfigWebApp.GetMapper().Map<RebootModel, RebootViewModel>(model);
        }

        private static IEnumerable<SelectListItem> CreateDayOfWeekDropDownItems()
        {
            // The list starts the week on Monday, while the DayOfWeek enum starts on Sunday. The
            // item values are the enum member names, not their numbers.
            return new List<SelectListItem>
            {
                new SelectListItem(WebAppText.RebootViewModel_DayOfWeek_Monday_Display, nameof(DayOfWeek.Monday)),
                new SelectListItem(WebAppText.RebootViewModel_DayOfWeek_Tuesday_Display, nameof(DayOfWeek.Tuesday)),
                new SelectListItem(WebAppText.RebootViewModel_DayOfWeek_Wednesday_Display, nameof(DayOfWeek.Wednesday)),
                new SelectListItem(WebAppText.RebootViewModel_DayOfWeek_Thursday_Display, nameof(DayOfWeek.Thursday)),
                new SelectListItem(WebAppText.RebootViewModel_DayOfWeek_Friday_Display, nameof(DayOfWeek.Friday)),
                new SelectListItem(WebAppText.RebootViewModel_DayOfWeek_Saturday_Display, nameof(DayOfWeek.Saturday)),
                new SelectListItem(WebAppText.RebootViewModel_DayOfWeek_Sunday_Display, nameof(DayOfWeek.Sunday))
            };
        }
    }
}
