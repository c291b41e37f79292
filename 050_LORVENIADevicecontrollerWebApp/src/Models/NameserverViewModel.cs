/*
 * Holds one DNS server for display and editing. Create(model) maps a business-layer
 * NameserverModel onto it with the mapper from MapConfigWebApp, and NameserverUebersichtViewModel
 * calls it for every entry.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// One DNS server of the device.
    /// </summary>
    public class NameserverViewModel : StandardViewModel
    {
        /// <summary>
        /// Model validation rejects a post whose server address is null, empty or only whitespace.
        /// Nothing in this class checks that the text is a valid address.
        /// </summary>
        [Required]
        [Display(Name = nameof(WebAppText.NameserverViewModel_NameServer_Display), ResourceType = typeof(WebAppText))]
        public string NameServer { get; set; }

        [Display(Name = nameof(WebAppText.NameserverViewModel_Position_Display), ResourceType = typeof(WebAppText))]
        public int Position { get; set; }

        [Display(Name = nameof(WebAppText.NameserverViewModel_Description_Display), ResourceType = typeof(WebAppText))]
        public string Description { get; set; }

        public static NameserverViewModel Create()
        {
            return new NameserverViewModel();
        }

        public static NameserverViewModel Create(NameserverModel model)
        {
            return MapConfigWebApp.GetMapper().Map<NameserverModel, NameserverViewModel>(model);
        }
    }
}
