/*
 * Ties the SDCardBoot event code to a two-state enum, where token 1164 marks Enabled (1) and token
 * 1165 marks Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.SDCardBoot)]
    public enum SDCardBoot
    {
        [BiosAttributeToken(1164)]
        Enabled = 1,

        [BiosAttributeToken(1165)]
        Disabled = 0
    }
}
