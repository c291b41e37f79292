/*
 * Ties the TPM2_0 event code to an enum where the higher token, 325, marks Enabled (1) and the
 * lower, 324, marks Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPM2_0)]
    public enum TPM2_0
    {
        [BiosAttributeToken(325)]
        Enabled = 1,

        [BiosAttributeToken(324)]
        Disabled = 0
    }
}
