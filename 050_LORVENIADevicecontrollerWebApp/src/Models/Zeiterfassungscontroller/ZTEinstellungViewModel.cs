/*
 * Carries a setting's name and display name, its current enabled state and value, and the default
 * state and value beside them. It is filled from an EinstellungModel by the shared mapper.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    /// <summary>
    /// One setting of the time terminal.
    /// </summary>
    public class ZTEinstellungViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.ZTEinstellungViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.ZTEinstellungViewModel_DisplayName_Display), ResourceType = typeof(WebAppText))]
        public string DisplayName { get; set; }

        [Display(Name = nameof(WebAppText.ZTEinstellungViewModel_IsEnabled_Display), ResourceType = typeof(WebAppText))]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// IsRequired has no Display attribute, so unlike its neighbours it has no localized label.
        /// </summary>
        public bool IsRequired { get; set; }

        [Display(Name = nameof(WebAppText.ZTEinstellungViewModel_Wert_Display), ResourceType = typeof(WebAppText))]
        public string Wert { get; set; }

        /// <summary>
        /// Defaults sit next to the current values, so one page can show both.
        /// </summary>
        [Display(Name = nameof(WebAppText.ZTEinstellungViewModel_DefaultIsEnabled_Display), ResourceType = typeof(WebAppText))]
        public bool DefaultIsEnabled { get; set; }

        [Display(Name = nameof(WebAppText.ZTEinstellungViewModel_DefaultWert_Display), ResourceType = typeof(WebAppText))]
        public string DefaultWert { get; set; }

        public static ZTEinstellungViewModel CreateFromModel(EinstellungModel model)
        {
            // Delegates wholly to the shared mapper. Which fields are copied is decided by the
            // mapping configuration in MapConfigWebApp, not here.
            return MapConfigWebApp.GetMapper().Map<EinstellungModel, ZTEinstellungViewModel>(model);
        }
    }
}
