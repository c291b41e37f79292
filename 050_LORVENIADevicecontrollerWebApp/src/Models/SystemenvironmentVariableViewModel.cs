/*
 * Holds one environment variable as a name-value pair, plus the common id, change stamp and
 * comment. Name is Required, so a form posted without it fails model validation, while Value may
 * be empty.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class SystemenvironmentVariableViewModel : StandardViewModel
    {
        [Required]
        [Display(Name = nameof(WebAppText.SystemenvironmentVariableViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.SystemenvironmentVariableViewModel_Value_Display), ResourceType = typeof(WebAppText))]
        public string Value { get; set; }

        /// <summary>
        /// Gives a variable with no name or value.
        /// </summary>
        public static SystemenvironmentVariableViewModel Create()
        {
            return new SystemenvironmentVariableViewModel();
        }

        public static SystemenvironmentVariableViewModel Create(SystemenvironmentVariableModel model)
        {
            // Everything comes from the shared mapper, with no adjustments afterwards.
            return MapConfigWebApp.GetMapper().Map<SystemenvironmentVariableModel, SystemenvironmentVariableViewModel>(model);
        }
    }
}
