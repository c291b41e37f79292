/*
 * Edit model for the terminal's hardware parameters. CreateViewModel starts from a blank instance
 * when no model is given, and otherwise maps the HardwareParameterModel through the shared mapper.
 * In both cases it then builds the two brightness drop-downs from the brightness values now on the
 * view model. Range attributes limit both brightness levels to the span between Off and High and
 * the offset to -100 through 100, each with a localized error message.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    /// <summary>
    /// Display brightness (home screen, other screens, offset in percent), keyboard and fingerprint
    /// parameters of the time terminal.
    /// </summary>
    public class ZTHardwareParameterViewModel : StandardViewModel
    {
        /// <summary>
        /// The bounds are the integer values of Off and High. A posted brightness outside that span
        /// fails model validation with the resource message named here.
        /// </summary>
        [Range((int)EnumDisplayBrightness.Off, (int)EnumDisplayBrightness.High, ErrorMessageResourceName = nameof(WebAppText.ZTHardwareParameterViewModel_DisplayBrightnessHome_RangeError), ErrorMessageResourceType = typeof(WebAppText))]
        [Display(Name = nameof(WebAppText.ZTHardwareParameterViewModel_DisplayBrightnessHome_Display), ResourceType = typeof(WebAppText))]
        public EnumDisplayBrightness DisplayBrightnessHome { get; set; }

        [Range((int)EnumDisplayBrightness.Off, (int)EnumDisplayBrightness.High, ErrorMessageResourceName = nameof(WebAppText.ZTHardwareParameterViewModel_DisplayBrightnessCommon_RangeError), ErrorMessageResourceType = typeof(WebAppText))]
        [Display(Name = nameof(WebAppText.ZTHardwareParameterViewModel_DisplayBrightnessCommon_Display), ResourceType = typeof(WebAppText))]
        public EnumDisplayBrightness DisplayBrightnessCommon { get; set; }

        /// <summary>
        /// Example: -100, 0 and 100 pass; -101 and 101 fail validation.
        /// </summary>
        [Range(-100, 100, ErrorMessageResourceName = nameof(WebAppText.ZTHardwareParameterViewModel_DisplayBrightnessOffset_RangeError), ErrorMessageResourceType = typeof(WebAppText))]
        [Display(Name = nameof(WebAppText.ZTHardwareParameterViewModel_DisplayBrightnessOffset_Display), ResourceType = typeof(WebAppText))]
        public int DisplayBrightnessOffset { get; set; }

        /// <summary>
        /// Unlike the brightness fields, the keyboard, barcode and fingerprint numbers carry no
        /// Range attribute, so any int passes validation here.
        /// </summary>
        [Display(Name = nameof(WebAppText.ZTHardwareParameterViewModel_KeyRepeat_Display), ResourceType = typeof(WebAppText))]
        public int KeyRepeat { get; set; }

        [Display(Name = nameof(WebAppText.ZTHardwareParameterViewModel_KeyBeep_Display), ResourceType = typeof(WebAppText))]
        public int KeyBeep { get; set; }

        [Display(Name = nameof(WebAppText.ZTHardwareParameterViewModel_IsEnabledKeyBeep_Display), ResourceType = typeof(WebAppText))]
        public bool IsEnabledKeyBeep { get; set; }

        public int BarcodeMode { get; set; }

        [Display(Name = nameof(WebAppText.ZTHardwareParameterViewModel_FingerprintSensorDeviceParameters_Display), ResourceType = typeof(WebAppText))]
        public string FingerprintSensorDeviceParameters { get; set; }

        [Display(Name = nameof(WebAppText.ZTHardwareParameterViewModel_FingerprintMatchScoreMinimum_Display), ResourceType = typeof(WebAppText))]
        public int FingerprintMatchScoreMinimum { get; set; }

        /// <summary>
        /// Filled only by CreateViewModel. A directly constructed instance leaves both lists null.
        /// </summary>
        public ICollection<SelectListItem> DisplayBrightnessHomeDropDownItems { get; set; }

        public ICollection<SelectListItem> DisplayBrightnessCommonDropDownItems { get; set; }

        public static ZTHardwareParameterViewModel CreateViewModel(HardwareParameterModel model)
        {
            // A null model yields a blank instance, so both brightness values hold the enum
            // default, and the drop-downs are built for that value.
            var viewModel = model == null
                ? new ZTHardwareParameterViewModel()
                : MapConfigWebApp.GetMapper().Map<HardwareParameterModel, ZTHardwareParameterViewModel>(model);
            // Must follow the mapping. Each list is built from the brightness value just set, Home
            // and Common separately, so the two lists can have different current choices.
            viewModel.DisplayBrightnessHomeDropDownItems = CreateDropDownItems.GetDisplayBrightnessDropDownItems(viewModel.DisplayBrightnessHome);
            viewModel.DisplayBrightnessCommonDropDownItems = CreateDropDownItems.GetDisplayBrightnessDropDownItems(viewModel.DisplayBrightnessCommon);
            return viewModel;
        }
    }
}
