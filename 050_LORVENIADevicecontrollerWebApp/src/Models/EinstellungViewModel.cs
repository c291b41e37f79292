/*
 * One setting row on the settings page. It is filled from an EinstellungModel by the shared mapper
 * and shows the current value and enabled flag next to their defaults.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// One setting of the general or door-controller settings.
    /// </summary>
    public class EinstellungViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.EinstellungViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.EinstellungViewModel_DisplayName_Display), ResourceType = typeof(WebAppText))]
        public string DisplayName { get; set; }

        [Display(Name = nameof(WebAppText.EinstellungViewModel_IsEnabled_Display), ResourceType = typeof(WebAppText))]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Has no display name, unlike the other fields shown.
        /// </summary>
        public bool IsRequired { get; set; }

        /// <summary>
        /// The value is held as text, whatever kind of setting it is.
        /// </summary>
        [Display(Name = nameof(WebAppText.EinstellungViewModel_Wert_Display), ResourceType = typeof(WebAppText))]
        public string Wert { get; set; }

        /// <summary>
        /// The defaults are kept next to the current values so the page can show both.
        /// </summary>
        [Display(Name = nameof(WebAppText.EinstellungViewModel_DefaultIsEnabled_Display), ResourceType = typeof(WebAppText))]
        public bool DefaultIsEnabled { get; set; }

        [Display(Name = nameof(WebAppText.EinstellungViewModel_DefaultWert_Display), ResourceType = typeof(WebAppText))]
        public string DefaultWert { get; set; }

        /// <summary>
        /// Called once per item by EinstellungListViewModel.CreateFromModel. What it returns for a
        /// null model depends on the mapper configuration.
        /// </summary>
        public static EinstellungViewModel CreateFromModel(EinstellungModel model)
        {
            return MapConfigWebApp.GetMapper().Map<EinstellungModel, EinstellungViewModel>(model);
        }
    }
}
