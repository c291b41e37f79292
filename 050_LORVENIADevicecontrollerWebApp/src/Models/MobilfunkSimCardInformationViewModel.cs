/*
 * Adds the SIM card's IMEI, state and serial number to the signal view, so one object carries both
 * signal and SIM data. The inherited static Create and CreateFromModel return the base type, not
 * this class.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The SIM card of the cellular modem on top of its signal information.
    /// </summary>
    public class MobilfunkSimCardInformationViewModel : MobilfunkRssiInformationViewModel
    {
        [Display(Name = nameof(WebAppText.MobilfunkSimCardInformationViewModel_SimImei_Display), ResourceType = typeof(WebAppText))]
        public string SimImei { get; set; }

        [Display(Name = nameof(WebAppText.MobilfunkSimCardInformationViewModel_SimState_Display), ResourceType = typeof(WebAppText))]
        public string SimState { get; set; }

        [Display(Name = nameof(WebAppText.MobilfunkSimCardInformationViewModel_SimSerialnumber_Display), ResourceType = typeof(WebAppText))]
        public string SimSerialnumber { get; set; }
    }
}
