/*
 * Translates between the attribute names carried in PLDM BIOS events and BIOSGeneratedEventCode
 * values, in both directions, through two static lookup tables. The record classes call
 * CodeForName when they are built from a name string, and NameForCode when they render their text.
 * A name that is not in the tables becomes BIOSGeneratedEventCode.Unknown on the way in, and a
 * code that is not in them prints as "Unknown" on the way out. Both tables are filled once when
 * the type initializes and are only read after that.
 */
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records
{
    public static class PldmAttributeNameMap
    {
        /// <summary>
        /// Name-to-code table with 26 entries. Keys use the default case-sensitive string comparer,
        /// so "camera" does not match "Camera" and yields Unknown. Some keys differ from the enum
        /// member names; for example, "PwdMinLen" maps to PLDM_PasswordMinLen.
        /// </summary>
        private static readonly Dictionary<string, BIOSGeneratedEventCode> nameToCode =
            new Dictionary<string, BIOSGeneratedEventCode>
            {
                { "PwdMinLen", BIOSGeneratedEventCode.PLDM_PasswordMinLen },
                { "AdminPasswordMinLen", BIOSGeneratedEventCode.PLDM_AdminPasswordMinLen },
                { "Microphone", BIOSGeneratedEventCode.PLDM_Microphone },
                { "Camera", BIOSGeneratedEventCode.PLDM_Camera },
                { "SecureBoot", BIOSGeneratedEventCode.PLDM_SecureBoot },
                { "UefiBootPathSecurity", BIOSGeneratedEventCode.PLDM_UefiBootPathSecurity },
                { "AutoOSRecoveryThreshold", BIOSGeneratedEventCode.PLDM_AutoOSRecoveryThreshold },
                { "AllowBiosDowngrade", BIOSGeneratedEventCode.PLDM_AllowBiosDowngrade },
                { "CapsuleFirmwareUpdate", BIOSGeneratedEventCode.PLDM_CapsuleFirmwareUpdate },
                { "BiosRcvrFrmHdd", BIOSGeneratedEventCode.PLDM_BiosRcvrFrmHdd },
                { "TpmSecurity", BIOSGeneratedEventCode.PLDM_TpmSecurity },
                { "AutoOn", BIOSGeneratedEventCode.PLDM_AutoOn },
                { "WakeOnLan", BIOSGeneratedEventCode.PLDM_WakeOnLan },
                { "UsbWake", BIOSGeneratedEventCode.PLDM_UsbWake },
                { "WakeOnDock", BIOSGeneratedEventCode.PLDM_WakeOnDock },
                { "RemoteWipeInternalDrives", BIOSGeneratedEventCode.PLDM_RemoteWipeInternalDrives },
                { "AdminSetupLockout", BIOSGeneratedEventCode.PLDM_AdminSetupLockout },
                { "BiosLogClear", BIOSGeneratedEventCode.PLDM_BiosLogClear },
                { "PowerLogClear", BIOSGeneratedEventCode.PLDM_PowerLogClear },
                { "ThermalLogClear", BIOSGeneratedEventCode.PLDM_ThermalLogClear },
                { "StrongPassword", BIOSGeneratedEventCode.PLDM_StrongPassword },
                { "AttemptLegacyBoot", BIOSGeneratedEventCode.PLDM_AttemptLegacyBoot },
                { "TpmClear", BIOSGeneratedEventCode.PLDM_TpmClear },
                { "ClearTorritixRmtLog", BIOSGeneratedEventCode.PLDM_ClearTorritixRmtLog },
                { "ChasIntrusion", BIOSGeneratedEventCode.PLDM_ChasIntrusion },
                { "ChassisIntrusionReset", BIOSGeneratedEventCode.PLDM_ChassisIntrusionReset },
            };

        /// <summary>
        /// Mirror of nameToCode, with each of the 26 pairs reversed. Because of this, CodeForName
        /// followed by NameForCode gives back the same string for every mapped name. An entry added
        /// to one table needs its counterpart in the other to keep that round trip.
        /// </summary>
        private static readonly Dictionary<BIOSGeneratedEventCode, string> codeToName =
            new Dictionary<BIOSGeneratedEventCode, string>
            {
                { BIOSGeneratedEventCode.PLDM_PasswordMinLen, "PwdMinLen" },
                { BIOSGeneratedEventCode.PLDM_AdminPasswordMinLen, "AdminPasswordMinLen" },
                { BIOSGeneratedEventCode.PLDM_Microphone, "Microphone" },
                { BIOSGeneratedEventCode.PLDM_Camera, "Camera" },
                { BIOSGeneratedEventCode.PLDM_SecureBoot, "SecureBoot" },
                { BIOSGeneratedEventCode.PLDM_UefiBootPathSecurity, "UefiBootPathSecurity" },
                { BIOSGeneratedEventCode.PLDM_AutoOSRecoveryThreshold, "AutoOSRecoveryThreshold" },
                { BIOSGeneratedEventCode.PLDM_AllowBiosDowngrade, "AllowBiosDowngrade" },
                { BIOSGeneratedEventCode.PLDM_CapsuleFirmwareUpdate, "CapsuleFirmwareUpdate" },
                { BIOSGeneratedEventCode.PLDM_BiosRcvrFrmHdd, "BiosRcvrFrmHdd" },
                { BIOSGeneratedEventCode.PLDM_TpmSecurity, "TpmSecurity" },
                { BIOSGeneratedEventCode.PLDM_AutoOn, "AutoOn" },
                { BIOSGeneratedEventCode.PLDM_WakeOnLan, "WakeOnLan" },
                { BIOSGeneratedEventCode.PLDM_UsbWake, "UsbWake" },
                { BIOSGeneratedEventCode.PLDM_WakeOnDock, "WakeOnDock" },
                { BIOSGeneratedEventCode.PLDM_RemoteWipeInternalDrives, "RemoteWipeInternalDrives" },
                { BIOSGeneratedEventCode.PLDM_AdminSetupLockout, "AdminSetupLockout" },
                { BIOSGeneratedEventCode.PLDM_BiosLogClear, "BiosLogClear" },
                { BIOSGeneratedEventCode.PLDM_PowerLogClear, "PowerLogClear" },
                { BIOSGeneratedEventCode.PLDM_ThermalLogClear, "ThermalLogClear" },
                { BIOSGeneratedEventCode.PLDM_StrongPassword, "StrongPassword" },
                { BIOSGeneratedEventCode.PLDM_AttemptLegacyBoot, "AttemptLegacyBoot" },
                { BIOSGeneratedEventCode.PLDM_TpmClear, "TpmClear" },
                { BIOSGeneratedEventCode.PLDM_ClearTorritixRmtLog, "ClearTorritixRmtLog" },
                { BIOSGeneratedEventCode.PLDM_ChasIntrusion, "ChasIntrusion" },
                { BIOSGeneratedEventCode.PLDM_ChassisIntrusionReset, "ChassisIntrusionReset" },
            };

        /// <summary>
        /// Gives the attribute name shown in the records' StringData text. A code outside the
        /// table, including BIOSGeneratedEventCode.Unknown itself, takes the fallback below.
        /// </summary>
        public static string NameForCode(BIOSGeneratedEventCode eventCode)
        {
            if (!codeToName.ContainsKey(eventCode))
            {
                // Fixed fallback text, so the rendered record line still has a name slot instead
                // of throwing KeyNotFoundException.
                return "Unknown";
            }
            return codeToName[eventCode];
        }

        /// <summary>
        /// A null name makes ContainsKey throw ArgumentNullException rather than return Unknown.
        /// </summary>
        public static BIOSGeneratedEventCode CodeForName(string eventName)
        {
            if (!nameToCode.ContainsKey(eventName))
            {
                // Unknown is what later makes the records' GetIoAEventData return false on the
                // summary path.
                return BIOSGeneratedEventCode.Unknown;
            }
            return nameToCode[eventName];
        }
    }
}
