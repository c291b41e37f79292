/*
 * Ties the TPMClear event code to a two-state enum, where token 1014 marks Enabled (1) and token
 * 1015 marks Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPMClear)]
    public enum TPMClear
    {
        [BiosAttributeToken(1014)]
        Enabled = 1,

        [BiosAttributeToken(1015)]
        Disabled = 0
    }
}
