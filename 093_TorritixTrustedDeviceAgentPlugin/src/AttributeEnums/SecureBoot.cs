/*
 * Ties the SecureBoot event code to a two-state enum, where token 847 marks Enabled (1) and token
 * 848 marks Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.SecureBoot)]
    public enum SecureBoot
    {
        [BiosAttributeToken(847)]
        Enabled = 1,

        [BiosAttributeToken(848)]
        Disabled = 0
    }
}
