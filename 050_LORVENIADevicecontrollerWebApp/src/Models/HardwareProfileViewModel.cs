/*
 * Maps a door-controller profile to its form and list model: its name, whether it is the standard,
 * and its device and entrance counts. Create returns an empty model for a null profile, so callers
 * that map arrays with it get one entry per element.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// A hardware profile of the door controller: the bus devices and entrances the controller runs.
    /// </summary>
    public class HardwareProfileViewModel : StandardViewModel
    {
        /// <summary>
        /// The name is the only required field; a missing one fails model validation with the
        /// resource text.
        /// </summary>
        [Required(ErrorMessageResourceName = nameof(WebAppText.HardwareProfileViewModel_Bezeichnung_Required), ErrorMessageResourceType = typeof(WebAppText))]
        [Display(Name = nameof(WebAppText.HardwareProfileViewModel_Bezeichnung_Display), ResourceType = typeof(WebAppText))]
        public string Bezeichnung { get; set; }

        [Display(Name = nameof(WebAppText.HardwareProfileViewModel_IsStandard_Display), ResourceType = typeof(WebAppText))]
        public bool IsStandard { get; set; }

        [Display(Name = nameof(WebAppText.HardwareProfile_Delete_label_AnzahlGeraete), ResourceType = typeof(WebAppText))]
        public int AnzahlGeraete { get; set; }

        [Display(Name = nameof(WebAppText.HardwareProfile_Delete_label_AnzahlEingaenge), ResourceType = typeof(WebAppText))]
        public int AnzahlEingaenge { get; set; }

        public static HardwareProfileViewModel Create(ProfilTuerControllerModel model)
        {
            return model == null ? new HardwareProfileViewModel() : MapConfigWebApp.GetMapper().Map<ProfilTuerControllerModel, HardwareProfileViewModel>(model);
        }
    }
}
