/*
 * Ties the WakeOnDock event code to a two-state enum, where token 1094 marks Enabled (1) and token
 * 1095 marks Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.WakeOnDock)]
    public enum WakeOnDock
    {
        [BiosAttributeToken(1094)]
        Enabled = 1,

        [BiosAttributeToken(1095)]
        Disabled = 0
    }
}
