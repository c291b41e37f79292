/*
 * Carries the hostname for its edit form; Create maps a HostnameModel with the shared mapper, and
 * a null model gives an empty form through the parameterless Create.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class HostnameViewModel
    {
        [Display(Name = nameof(WebAppText.HostnameViewModel_Hostname_Display), ResourceType = typeof(WebAppText))]
        public string Hostname { get; set; }

        public static HostnameViewModel Create()
        {
            return new HostnameViewModel();
        }

        public static HostnameViewModel Create(HostnameModel model)
        {
            return model == null ? Create() : MapConfigWebApp.GetMapper().Map<HostnameModel, HostnameViewModel>(model);
        }
    }
}
