/*
 * Ties the TPMActivation event code to an enum where token 32780 marks Deactivated (0) and token
 * 32782 marks Owned (1).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPMActivation)]
    public enum TPMActivation
    {
        [BiosAttributeToken(32780)]
        Deactivated = 0x0,

        [BiosAttributeToken(32782)]
        Owned = 0x1
    }
}
