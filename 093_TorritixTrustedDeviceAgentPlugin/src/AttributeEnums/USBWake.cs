/*
 * Ties the USBWake event code to an enum where the lower token, 326, marks Disabled (0) and 327
 * marks Enabled (1).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.USBWake)]
    public enum USBWake
    {
        [BiosAttributeToken(326)]
        Disabled = 0,

        [BiosAttributeToken(327)]
        Enabled = 1
    }
}
