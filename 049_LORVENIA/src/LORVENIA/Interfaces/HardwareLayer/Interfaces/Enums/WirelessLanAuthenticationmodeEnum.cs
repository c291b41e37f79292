/*
 * Because of the Flags attribute, Wpa2 | Wpa3Personal gives 3, meaning both modes. No member is
 * defined for 0.
 */
using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    [Flags]
    public enum WirelessLanAuthenticationmodeEnum
    {
        Wpa2 = 1,
        WPA2_PSK = Wpa2,
        WPA2_Personal_Mixed = Wpa2,
        Wpa3Personal = 2,
        WPA3_SAE = Wpa3Personal,
        WPA3_Personal = Wpa3Personal,
    }
}
