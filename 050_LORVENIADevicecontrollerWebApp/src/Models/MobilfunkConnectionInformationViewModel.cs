/*
 * Extends the SIM card view model with the live mobile connection's cell, network state, roaming
 * flag, country and network codes, band and public IP, several of them paired with a free-text
 * description property. CreateFromModel maps a MobilfunkConnectionInformationModel onto it and,
 * when a NetworkCheckModel is given, overwrites the internet availability fields from that check.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models {
  public class MobilfunkConnectionInformationViewModel : MobilfunkSimCardInformationViewModel {
    [Display(Name = nameof(WebAppText.MobilfunkConnectionInformationViewModel_ConnectionCell_Display), ResourceType = typeof(WebAppText))]
    public string ConnectionCell { get; set; }

    [Display(Name = nameof(WebAppText.MobilfunkConnectionInformationViewModel_NetworkState_Display), ResourceType = typeof(WebAppText))]
    public MobilfunkConnectionNetworkStateEnum NetworkState { get; set; }
    public string NetworkStateDescription { get; set; }
    
    /// <summary>
    /// Nullable: null stays distinct from false, so views must handle three states.
    /// </summary>
    [Display(Name = nameof(WebAppText.MobilfunkConnectionInformationViewModel_NetworkStateIsRoaming_Display), ResourceType = typeof(WebAppText))]
    public bool? NetworkStateIsRoaming { get; set; }

    /// <summary>
    /// Kept as strings, so codes are shown exactly as received, including any leading zeros.
    /// </summary>
    public string ConnectionMobileCountryCode { get; set; }
    public string ConnectionMobileNetworkCode { get; set; }
    
    /// <summary>
    /// ex - "Deutschland"
    /// </summary>
    [Display(Name = nameof(WebAppText.MobilfunkConnectionInformationViewModel_Country_Display), ResourceType = typeof(WebAppText))]
    public string Country { get; set; } = string.Empty;
    
    /// <summary>
    /// ex - "T-Mobile D"
    /// </summary>
    [Display(Name = nameof(WebAppText.MobilfunkConnectionInformationViewModel_Network_Display), ResourceType = typeof(WebAppText))]
    public string Network { get; set; } = string.Empty;

    /// <summary>
    /// ex - "Deutschland - T-Mobile D (262/02)"
    /// </summary>
    [Display(Name = nameof(WebAppText.MobilfunkConnectionInformationViewModel_CountryNetworkDescription_Display), ResourceType = typeof(WebAppText))]
    public string CountryNetworkDescription { get; set; } = string.Empty;

    /// <summary>
    /// Unlike Country, Network and CountryNetworkDescription, which default to an empty string,
    /// these and the other description properties start as null until the mapper or a caller sets
    /// them; none is computed from its value property in this class.
    /// </summary>
    public string CountryDescription { get; set; }
    public string NetworkDescription { get; set; }

    public Guid? RefIdMccMnc { get; set; }

    /// <summary>
    /// Nullable enum, so a missing band stays null instead of falling back to the enum's zero
    /// member.
    /// </summary>
    [Display(Name = nameof(WebAppText.MobilfunkConnectionInformationViewModel_ConnectionBandAcT_Display), ResourceType = typeof(WebAppText))]
    public MobilfunkBandEnum? ConnectionBandAcT { get; set; }

    [Display(Name = nameof(WebAppText.MobilfunkConnectionInformationViewModel_PublicIp_Display), ResourceType = typeof(WebAppText))]
    public string PublicIp { get; set; }

    public string PublicIpDescription { get; set; }

    public string ConnectionBandAcTDescription { get; set; }

    public static MobilfunkConnectionInformationViewModel Create() {
      return new MobilfunkConnectionInformationViewModel();
    }

    /// <summary>
    /// networkCheckModel is optional; when it is null, IsInternetAvailable and
    /// IsInternetAvailableMessage keep whatever the mapping produced.
    /// </summary>
    public static MobilfunkConnectionInformationViewModel CreateFromModel(
      MobilfunkConnectionInformationModel informationModel, NetworkCheckModel networkCheckModel = null) {
      MobilfunkConnectionInformationViewModel model = MapConfigWebApp.GetMapper()
        .Map<MobilfunkConnectionInformationModel, MobilfunkConnectionInformationViewModel>(informationModel);

      if (networkCheckModel != null) {
        // The check's DNS result decides availability, replacing any mapped value.
        model.IsInternetAvailable = networkCheckModel.IsDnsResolveOk;
        model.IsInternetAvailableMessage = networkCheckModel.Message;
      }

      return model;
    }
  }
}
