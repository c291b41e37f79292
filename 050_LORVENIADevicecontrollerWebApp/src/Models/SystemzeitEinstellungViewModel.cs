/*
 * Prepares the time settings form from the business model. The mapper fills the current values
 * first. Create then copies the current time server into the editable field, takes the current
 * time zone's id, builds the time zone drop-down, and formats the current date and time for a
 * datetime-local input. The properties prefixed Akt hold the current state, and the editable ones
 * are prefilled from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Time server, time zone and manual date/time of the device.
    /// </summary>
    public class SystemzeitEinstellungViewModel
    {
        [Display(Name = nameof(WebAppText.SystemzeitEinstellungViewModel_AktTimeZoneInfo_Display), ResourceType = typeof(WebAppText))]
        public TimeZoneInfo AktTimeZoneInfo { get; set; }

        public TimeZoneInfo[] AvailableTimeZones { get; set; }

        [Display(Name = nameof(WebAppText.SystemzeitEinstellungViewModel_AktDateTimeInfo_Display), ResourceType = typeof(WebAppText))]
        public DateTime AktDateTimeInfo { get; set; }

        [Display(Name = nameof(WebAppText.SystemzeitEinstellungViewModel_AktZeitserver_Display), ResourceType = typeof(WebAppText))]
        public string AktZeitserver { get; set; }

        [Display(Name = nameof(WebAppText.SystemzeitEinstellungViewModel_Zeitserver_Display), ResourceType = typeof(WebAppText))]
        public string Zeitserver { get; set; }

        [Display(Name = nameof(WebAppText.SystemzeitEinstellungViewModel_ZeitserverBeispiel_Display), ResourceType = typeof(WebAppText))]
        public string ZeitserverBeispiel { get; set; }

        [Display(Name = nameof(WebAppText.SystemzeitEinstellungViewModel_TimeZoneInfo_Display), ResourceType = typeof(WebAppText))]
        public string TimeZoneInfoId { get; set; }

        public ICollection<SelectListItem> AvailableTimeZonesDropDownItems { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// The input of type datetime-local, e.g. "2024-03-01T08:30".
        /// </summary>
        [Display(Name = nameof(WebAppText.SystemzeitEinstellungViewModel_ManuellDatumZeit_Display), ResourceType = typeof(WebAppText))]
        public string ManuellDatumZeit { get; set; }

        /// <summary>
        /// The model must not be null, because its properties are read directly after mapping.
        /// </summary>
        public static SystemzeitEinstellungViewModel Create(SystemzeitEinstellungModel model)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<SystemzeitEinstellungModel, SystemzeitEinstellungViewModel>(model);
            // The editable server field starts with the current server.
            viewModel.Zeitserver = model.AktZeitserver;
            viewModel.ZeitserverBeispiel = WebAppText.SystemzeitEinstellungViewModel_ZeitserverBeispiel_Display;
            // A null current time zone leaves the id null.
            viewModel.TimeZoneInfoId = model.AktTimeZoneInfo?.Id;
            // A null list of available zones becomes an empty array before the helper is called.
            viewModel.AvailableTimeZonesDropDownItems = CreateDropDownItems.AvailableTimeZones(model.AktTimeZoneInfo, model.AvailableTimeZones ?? new TimeZoneInfo[0]);
            // Produces minutes without seconds in 24-hour form, so a time of 08:30:15 comes out
            // ending in T08:30. The ':' in the pattern is replaced by the current culture's time
            // separator.
            viewModel.ManuellDatumZeit = model.AktDateTimeInfo.ToString("yyyy-MM-ddTHH:mm");
            return viewModel;
        }
    }
}
