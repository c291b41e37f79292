/*
 * Holds the values of the TC section of the About page: AnzahlBusse, MaxAnzahlEingaenge, the
 * profile schema version and StatusRsa.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models.SystemInfo
{
    public class TCSystemInfoViewModel : StandardViewModel
    {
        /// <summary>
        /// AnzahlBusse and MaxAnzahlEingaenge are set by SystemInfoViewModel.Create from the
        /// source's TCTypConstraint, and only when that constraint exists.
        /// </summary>
        [Display(Name = nameof(WebAppText.TCSystemInfoViewModel_AnzahlBusse_Display), ResourceType = typeof(WebAppText))]
        public int AnzahlBusse { get; set; }

        [Display(Name = nameof(WebAppText.TCSystemInfoViewModel_MaxAnzahlEingaenge_Display), ResourceType = typeof(WebAppText))]
        public int MaxAnzahlEingaenge { get; set; }

        [Display(Name = nameof(WebAppText.TCSystemInfoViewModel_BerechtigungprofilSchemaVersion_Display), ResourceType = typeof(WebAppText))]
        public string BerechtigungprofilSchemaVersion { get; set; }

        [Display(Name = nameof(WebAppText.TCSystemInfoViewModel_StatusRsa_Display), ResourceType = typeof(WebAppText))]
        public string StatusRsa { get; set; }
    }
}
