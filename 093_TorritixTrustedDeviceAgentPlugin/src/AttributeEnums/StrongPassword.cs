/*
 * Ties the StrongPassword event code to a two-state enum, where token 679 marks Enabled (1) and
 * token 680 marks Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.StrongPassword)]
    public enum StrongPassword
    {
        [BiosAttributeToken(679)]
        Enabled = 1,

        [BiosAttributeToken(680)]
        Disabled = 0
    }
}
