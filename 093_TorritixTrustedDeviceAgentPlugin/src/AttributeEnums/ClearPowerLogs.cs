/*
 * Ties the ClearPowerLogs event code to a two-state enum, where token 1184 selects Clear (1) and
 * token 1185 selects Retain (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.ClearPowerLogs)]
    public enum ClearPowerLogs
    {
        [BiosAttributeToken(1184)]
        Clear = 1,

        [BiosAttributeToken(1185)]
        Retain = 0
    }
}
