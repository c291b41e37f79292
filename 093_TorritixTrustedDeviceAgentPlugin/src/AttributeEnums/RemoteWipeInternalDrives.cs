/*
 * Ties the RemoteWipeInternalDrives event code to an enum in which token 1078 stands for Enabled
 * (1) and token 1079 stands for Disabled (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.RemoteWipeInternalDrives)]
    public enum RemoteWipeInternalDrives
    {
        [BiosAttributeToken(1078)]
        Enabled = 1,

        [BiosAttributeToken(1079)]
        Disabled = 0
    }
}
