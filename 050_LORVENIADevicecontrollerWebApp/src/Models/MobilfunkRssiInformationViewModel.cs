/*
 * Builds the view of the modem's signal from a business-layer information model using the mapper
 * from MapConfigWebApp, and can lay the result of a network check over it. CreateFromModel maps
 * first and then copies the DNS-resolution flag and its message, so the check result replaces
 * whatever the mapping put into those two fields.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The signal of the cellular modem and whether the internet can be reached over it.
    /// </summary>
    public class MobilfunkRssiInformationViewModel : MobilfunkInformationViewModel
    {
        public string Rssi { get; set; }

        [Display(Name = nameof(WebAppText.MobilfunkRssiInformationViewModel_ConnectionQuality_Display), ResourceType = typeof(WebAppText))]
        public EnumConnectionQuality ConnectionQuality { get; set; }

        public string ConnectionQualityDescription { get; set; }

        [Display(Name = nameof(WebAppText.MobilfunkRssiInformationViewModel_IsInternetAvailable_Display), ResourceType = typeof(WebAppText))]
        public bool IsInternetAvailable { get; set; }

        public string IsInternetAvailableMessage { get; set; }

        public static MobilfunkRssiInformationViewModel Create()
        {
            return new MobilfunkRssiInformationViewModel();
        }

        public static MobilfunkRssiInformationViewModel CreateFromModel(MobilfunkRssiInformationModel informationModel, NetworkCheckModel networkCheckModel = null)
        {
            var model = MapConfigWebApp.GetMapper().Map<MobilfunkRssiInformationModel, MobilfunkRssiInformationViewModel>(informationModel);
            // Without a check result, IsInternetAvailable and its message keep the values the
            // mapping gave them.
            if (networkCheckModel != null)
            {
                // The internet counts as reachable exactly when the check could resolve a DNS
                // name.
                model.IsInternetAvailable = networkCheckModel.IsDnsResolveOk;
                model.IsInternetAvailableMessage = networkCheckModel.Message;
            }
            return model;
        }
    }
}
