/*
 * Ties the WakeOnLAN event code to an enum whose Enabled (1) member carries several tokens while
 * Disabled (0) carries just one.
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    [BiosAttributeEnum(BIOSGeneratedEventCode.WakeOnLAN)]
    public enum WakeOnLAN
    {
        /// <summary>
        /// Any one of the tokens 87, 86, 109, 408 or 534 stands for Enabled.
        /// </summary>
        [BiosAttributeToken(87)]
        [BiosAttributeToken(86)]
        [BiosAttributeToken(109)]
        [BiosAttributeToken(408)]
        [BiosAttributeToken(534)]
        Enabled = 1,

        [BiosAttributeToken(85)]
        Disabled = 0
    }
}
