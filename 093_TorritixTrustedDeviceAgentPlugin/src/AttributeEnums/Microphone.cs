/*
 * Ties the Microphone event code to an enum in which token 478 marks Disabled (0) and token 479
 * marks Enabled (1), with Disabled declared first.
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.Microphone)]
    public enum Microphone
    {
        [BiosAttributeToken(478)]
        Disabled = 0,

        [BiosAttributeToken(479)]
        Enabled = 1
    }
}
