/*
 * Drives the page that sends parameter strings to one reader. Create starts an empty form whose
 * device list has no selection. After a send, CreateFromViewModel builds a fresh model from the
 * posted one, so the list is rebuilt from the current devices with the posted address selected and
 * the send result attached. A null device array gives an empty list in both cases.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Parameters sent to one reader: general, reader and security parameter strings, the system key and
    /// the secret that allows it; SetResult is the answer of the last send.
    /// </summary>
    public class HardwareDeviceParameterViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.HardwareDeviceParameterViewModel_DeviceAddress_Display), ResourceType = typeof(WebAppText))]
        public string DeviceAddress { get; set; }

        [Display(Name = nameof(WebAppText.HardwareDeviceParameterViewModel_SystemKey_Display), ResourceType = typeof(WebAppText))]
        public string SystemKey { get; set; }

        [Display(Name = nameof(WebAppText.HardwareDeviceParameterViewModel_IsAllowedSecret_Display), ResourceType = typeof(WebAppText))]
        public string IsAllowedSecret { get; set; }

        [Display(Name = nameof(WebAppText.HardwareDeviceParameterViewModel_ParameterCommon_Display), ResourceType = typeof(WebAppText))]
        public string ParameterCommon { get; set; }

        [Display(Name = nameof(WebAppText.HardwareDeviceParameterViewModel_ParameterReader_Display), ResourceType = typeof(WebAppText))]
        public string ParameterReader { get; set; }

        [Display(Name = nameof(WebAppText.HardwareDeviceParameterViewModel_ParameterSecurity_Display), ResourceType = typeof(WebAppText))]
        public string ParameterSecurity { get; set; }

        /// <summary>
        /// Starts empty, so a model bound from a posted form has a list to enumerate even before a
        /// factory fills it.
        /// </summary>
        public IEnumerable<SelectListItem> DeviceDropDownItems { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// Null when no send result is given, which is the default of Create; true or false carries
        /// the answer of the last send.
        /// </summary>
        public bool? SetResult { get; set; }

        public static HardwareDeviceParameterViewModel Create(HardwareDeviceParameterDeviceModel[] devices, bool? setResult = null)
        {
            // Passing null as the selection leaves every device unselected on a fresh form.
            return new HardwareDeviceParameterViewModel
            {
                DeviceDropDownItems = CreateDropDownItems.GetHardwareDeviceParameterDeviceDropDownItems(devices ?? new HardwareDeviceParameterDeviceModel[0], null),
                SetResult = setResult
            };
        }

        /// <summary>
        /// The form again after a send: the entered values, the device still selected, and the result.
        /// </summary>
        public static HardwareDeviceParameterViewModel CreateFromViewModel(HardwareDeviceParameterDeviceModel[] devices, bool? setResult, HardwareDeviceParameterViewModel viewModel)
        {
            // A new instance is built rather than changing the posted one, so only the fields set
            // here are carried over, and the drop-down comes from the current devices. viewModel
            // must not be null, as its fields are read directly.
            return new HardwareDeviceParameterViewModel
            {
                DeviceAddress = viewModel.DeviceAddress,
                SystemKey = viewModel.SystemKey,
                ParameterCommon = viewModel.ParameterCommon,
                ParameterReader = viewModel.ParameterReader,
                ParameterSecurity = viewModel.ParameterSecurity,
                DeviceDropDownItems = CreateDropDownItems.GetHardwareDeviceParameterDeviceDropDownItems(devices ?? new HardwareDeviceParameterDeviceModel[0], viewModel.DeviceAddress),
                SetResult = setResult
            };
        }
    }
}
