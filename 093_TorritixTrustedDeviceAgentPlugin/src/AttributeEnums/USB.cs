/*
 * Ties the USB event code to a two-state enum, where token 140 marks Enabled (1) and token 141
 * marks Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.USB)]
    public enum USB
    {
        [BiosAttributeToken(140)]
        Enabled = 1,

        [BiosAttributeToken(141)]
        Disabled = 0
    }
}
