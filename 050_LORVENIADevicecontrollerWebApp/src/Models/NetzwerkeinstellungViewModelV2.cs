/*
 * Builds the editable view of one network interface from a business-layer NetworkV4Model. Create
 * maps the model with the mapper from MapConfigWebApp. It then overwrites the address fields with
 * the model's formatted MAC and its first IP address, subnet, gateway and DNS server, so only one
 * value of each kind reaches the form. WLAN settings and an authentication-mode list are attached
 * only when wireless adapter information is passed; otherwise Create leaves the WLAN part
 * untouched.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// One network interface: DHCP or a static IPv4 address, MTU, and for the wlan interface its WLAN.
    /// </summary>
    public class NetzwerkeinstellungViewModelV2
    {
        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_IdInterface_Display), ResourceType = typeof(WebAppText))]
        public string InterfaceName { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_Description_Display), ResourceType = typeof(WebAppText))]
        public string Description { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_IsEnabled_Display), ResourceType = typeof(WebAppText))]
        public bool IsEnabled { get; set; }

        public bool IsAlwaysEnabled { get; set; }

        public bool IsReadonly { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_IsDHCP_Display), ResourceType = typeof(WebAppText))]
        public bool IsDhcp { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_MacAdresse_Display), ResourceType = typeof(WebAppText))]
        public string MacAdresse { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_IpAdresse_Display), ResourceType = typeof(WebAppText))]
        public string IpAdresse { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_Netzmaske_Display), ResourceType = typeof(WebAppText))]
        public string Netzmaske { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_Gateway_Display), ResourceType = typeof(WebAppText))]
        public string Gateway { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_DnsServer_Display), ResourceType = typeof(WebAppText))]
        public string DnsServer { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_MtuSize_Display), ResourceType = typeof(WebAppText))]
        public int? MtuSize { get; set; }

        [Display(Name = nameof(WebAppText.NetzwerkEinstellungViewModel_UseDefaultMtuSize_Display), ResourceType = typeof(WebAppText))]
        public bool UseDefaultMtuSize { get; set; }

        public WpaSupplicantViewModel WpaSupplicantViewModel { get; set; }

        /// <summary>
        /// networkModel must not be null, because its properties are read right after mapping.
        /// wirelessInformationModel may be null.
        /// </summary>
        public static NetzwerkeinstellungViewModelV2 Create(NetworkV4Model networkModel, WirelessLanAdapterInformationModel wirelessInformationModel = null)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<NetworkV4Model, NetzwerkeinstellungViewModelV2>(networkModel);
            // These assignments come after the mapping, so they replace anything the mapping wrote
            // into the same properties.
            viewModel.MacAdresse = networkModel.FormattedMacAddress;
            viewModel.IpAdresse = networkModel.FirstIpAddress;
            viewModel.Netzmaske = networkModel.FirstSubnet;
            viewModel.Gateway = networkModel.FirstGateway;
            viewModel.DnsServer = networkModel.FirstDnsServer;
            if (wirelessInformationModel != null)
            {
                // An interface with no stored WLAN settings gets a new, empty settings object, so
                // the drop-down assignment below always has an object to fill.
                viewModel.WpaSupplicantViewModel = networkModel.WpaSupplicantModel == null
                    ? new WpaSupplicantViewModel()
                    : MapConfigWebApp.GetMapper().Map<WpaSupplicantModel, WpaSupplicantViewModel>(networkModel.WpaSupplicantModel);
                // This must run after WpaSupplicantViewModel is set. The adapter's supported modes
                // are passed together with the current AuthenticationMode of the settings just
                // assigned.
                viewModel.WpaSupplicantViewModel.AuthenticationModeDropDownItems = CreateDropDownItems.WlanAuthenticationModeDropDownItems(
                    wirelessInformationModel.SupportedAuthenticationMode, viewModel.WpaSupplicantViewModel.AuthenticationMode);
            }
            return viewModel;
        }
    }
}
