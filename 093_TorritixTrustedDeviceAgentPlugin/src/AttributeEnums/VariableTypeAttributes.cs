/*
 * Maps numeric keys to BIOSGeneratedEventCode values, with one dictionary for ushort keys and one
 * for uint keys.
 */
using System.Collections.Generic;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    public static class VariableTypeAttributes
    {
        /// <summary>
        /// This is an expression-bodied property, so each read builds a new dictionary and changes
        /// made by a caller are lost on the next read. Every code listed here has ushort as its
        /// data type in the helper's type map.
        /// </summary>
        public static Dictionary<ushort, BIOSGeneratedEventCode> Attributes_ushort => new Dictionary<ushort, BIOSGeneratedEventCode>
        {
            { 0x03D3, BIOSGeneratedEventCode.AutoOSRecoveryThreshold },

            { 0x02D9, BIOSGeneratedEventCode.AdminPasswordMinLen },
            { 0x0498, BIOSGeneratedEventCode.UEFIBootPathSecurity },
            { 0xEFF0, BIOSGeneratedEventCode.BootList },
            { 0xEFF1, BIOSGeneratedEventCode.AdminPasswordState },
        };

        /// <summary>
        /// The single key 0x8000 maps to ChassisIntrusionSensorState, whose data type in the type
        /// map is uint.
        /// </summary>
        public static Dictionary<uint, BIOSGeneratedEventCode> Attributes_uint => new Dictionary<uint, BIOSGeneratedEventCode>
        {
            { 0x8000, BIOSGeneratedEventCode.ChassisIntrusionSensorState },
        };
    }
}
