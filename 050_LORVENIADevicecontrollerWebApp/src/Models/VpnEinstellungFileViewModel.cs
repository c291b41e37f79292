/*
 * One VPN file row for the overview: its name and active flag, on top of the shared
 * StandardViewModel fields.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class VpnEinstellungFileViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.VpnEinstellungFileViewModel_FileName_Display), ResourceType = typeof(WebAppText))]
        public string FileName { get; set; }

        [Display(Name = nameof(WebAppText.VpnEinstellungFileViewModel_IsActive_Display), ResourceType = typeof(WebAppText))]
        public bool IsActive { get; set; }
    }
}
