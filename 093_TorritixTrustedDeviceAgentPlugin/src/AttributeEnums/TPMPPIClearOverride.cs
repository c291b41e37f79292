/*
 * Ties the TPMPPIClearOverride event code to a two-state enum, where token 1254 stands for Enabled
 * (1) and token 1255 stands for Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPMPPIClearOverride)]
    public enum TPMPPIClearOverride
    {
        [BiosAttributeToken(1254)]
        Enabled = 1,

        [BiosAttributeToken(1255)]
        Disabled = 0
    }
}
