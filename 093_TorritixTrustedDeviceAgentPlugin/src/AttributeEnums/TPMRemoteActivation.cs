/*
 * Ties the TPMRemoteActivation event code to an enum where only Activated (1) has a token, 586,
 * and NotActivated carries BiosAttributeOtherwise instead.
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPMRemoteActivation)]
    public enum TPMRemoteActivation
    {
        [BiosAttributeToken(586)]
        Activated = 1,

        [BiosAttributeOtherwise]
        NotActivated = 0
    }
}
