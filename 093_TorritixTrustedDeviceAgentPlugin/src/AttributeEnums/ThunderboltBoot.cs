/*
 * Ties the ThunderboltBoot event code to a two-state enum, where token 1088 marks Enabled (1) and
 * token 1089 marks Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.ThunderboltBoot)]
    public enum ThunderboltBoot
    {
        [BiosAttributeToken(1088)]
        Enabled = 1,

        [BiosAttributeToken(1089)]
        Disabled = 0
    }
}
