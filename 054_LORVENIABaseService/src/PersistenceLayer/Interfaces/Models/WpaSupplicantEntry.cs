/*
 * Wi-Fi credentials exchanged with the wpa_supplicant repository: SSID, key and authentication
 * mode, which defaults to WPA2-PSK, plus the common entry fields.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
    public class WpaSupplicantEntry : StandardEntry
    {
        public string Ssid { get; set; }
        public string PreSharedKey { get; set; }
        public WirelessLanAuthenticationmodeEnum AuthenticationMode { get; set; } = WirelessLanAuthenticationmodeEnum.WPA2_PSK;
    }
}
