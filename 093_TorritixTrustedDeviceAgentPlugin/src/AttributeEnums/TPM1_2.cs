/*
 * Ties the TPM1_2 event code to an enum whose tokens, 586 for Enabled and 32780 for Disabled, also
 * mark TPMRemoteActivation.Activated and TPMActivation.Deactivated.
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPM1_2)]
    public enum TPM1_2
    {
        [BiosAttributeToken(586)]
        Enabled = 1,

        [BiosAttributeToken(32780)]
        Disabled = 0
    }
}
