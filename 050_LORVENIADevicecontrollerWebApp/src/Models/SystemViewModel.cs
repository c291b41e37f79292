/*
 * Holds the device names and locations in two variants, one with a ZT suffix and one with a TC
 * suffix, each with its own label. The id, change stamp and comment come from StandardViewModel.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The device's names and locations as the management system knows them, and the system comment.
    /// </summary>
    public class SystemViewModel : StandardViewModel
    {
        /// <summary>
        /// The ZT properties use resource keys without a ZT suffix, while the TC ones carry TC in
        /// the key.
        /// </summary>
        [Display(Name = nameof(WebAppText.SystemViewModel_DeviceName_Display), ResourceType = typeof(WebAppText))]
        public string DeviceNameZT { get; set; }

        [Display(Name = nameof(WebAppText.SystemViewModel_DeviceNameTC_Display), ResourceType = typeof(WebAppText))]
        public string DeviceNameTC { get; set; }

        [Display(Name = nameof(WebAppText.SystemViewModel_Standort_Display), ResourceType = typeof(WebAppText))]
        public string StandortZT { get; set; }

        [Display(Name = nameof(WebAppText.SystemViewModel_StandortTC_Display), ResourceType = typeof(WebAppText))]
        public string StandortTC { get; set; }
    }
}
