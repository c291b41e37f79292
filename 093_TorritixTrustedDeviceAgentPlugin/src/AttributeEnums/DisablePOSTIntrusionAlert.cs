/*
 * Ties the DisablePOSTIntrusionAlert event code to an enum in which only Disabled (0) carries a
 * token, 128, while Enabled is marked BiosAttributeOtherwise instead.
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.DisablePOSTIntrusionAlert)]
    public enum DisablePOSTIntrusionAlert
    {
        [BiosAttributeOtherwise]
        Enabled = 1,

        [BiosAttributeToken(128)]
        Disabled = 0
    }
}
