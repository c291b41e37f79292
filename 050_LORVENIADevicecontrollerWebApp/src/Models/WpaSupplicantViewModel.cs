/*
 * Form model for the wireless network settings: SSID, the pre-shared key entered twice, and the
 * authentication mode picked from a drop-down.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The WLAN the wlan interface connects to.
    /// </summary>
    public class WpaSupplicantViewModel
    {
        [Display(Name = nameof(WebAppText.WpaSupplicantViewModel_Ssid_Display), ResourceType = typeof(WebAppText))]
        public string Ssid { get; set; }

        /// <summary>
        /// The Password data type makes the editor render a password input, so the key is masked
        /// while typed.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = nameof(WebAppText.WpaSupplicantViewModel_PreSharedKey_Display), ResourceType = typeof(WebAppText))]
        public string PreSharedKey { get; set; }

        /// <summary>
        /// Second entry of the key. Nothing in this class compares it with PreSharedKey.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = nameof(WebAppText.WpaSupplicantViewModel_PreSharedKeyRepeated_Display), ResourceType = typeof(WebAppText))]
        public string PreSharedKeyRepeated { get; set; }

        [Display(Name = nameof(WebAppText.WpaSupplicantViewModel_AuthenticationMode_Display), ResourceType = typeof(WebAppText))]
        public WirelessLanAuthenticationmodeEnum AuthenticationMode { get; set; }

        /// <summary>
        /// Starts as an empty list, so a view can enumerate it before anything fills it.
        /// </summary>
        public ICollection<SelectListItem> AuthenticationModeDropDownItems { get; set; } = new List<SelectListItem>();
    }
}
