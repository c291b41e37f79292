/*
 * Ties the ClearThermalLogs event code to a two-state enum, where token 1186 stands for Clear (1)
 * and token 1187 for Retain (0).
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.ClearThermalLogs)]
    public enum ClearThermalLogs
    {
        [BiosAttributeToken(1186)]
        Clear = 1,

        [BiosAttributeToken(1187)]
        Retain = 0
    };
}
