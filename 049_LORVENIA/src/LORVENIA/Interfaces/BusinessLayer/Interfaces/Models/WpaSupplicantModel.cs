using RENBETIX.Extensions.ClientCore.Abstracts;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for the system the wpa_supplicant database table</summary>
    public class WpaSupplicantModel : StandardModel
    {
        /// <summary>Ssid designation</summary>
        public string Ssid { get; set; }

        /// <summary>Preshared key</summary>
        public string PreSharedKey { get; set; }

        /// <summary>Preshared key repeated</summary>
        public string PreSharedKeyRepeated { get; set; }

        /// <summary>Authentication mode</summary>
        public LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums.WirelessLanAuthenticationmodeEnum AuthenticationMode { get; set; }

	}
}
