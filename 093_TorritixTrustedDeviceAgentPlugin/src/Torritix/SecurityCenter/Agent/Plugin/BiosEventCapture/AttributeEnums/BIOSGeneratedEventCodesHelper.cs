/*
 * Answers two questions for a BIOSGeneratedEventCode: which .NET type holds its value, and which
 * record class carries its event. GetDataType reads a fixed static map and throws when the code
 * has no entry. GetRecordType is a switch with a BiosEventRecord fallback, so it never throws. The
 * two answers are independent: the record class is chosen by code alone, whatever data type the
 * map holds. Both are extension methods, called as code.GetDataType() and code.GetRecordType().
 */
using System;
using System.Collections.Generic;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.Records;

namespace Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    /// <summary>
    /// Declared static so that its methods can be extension methods, usable on any
    /// BIOSGeneratedEventCode wherever this namespace is imported.
    /// </summary>
    public static class BIOSGeneratedEventCodesHelper
    {
        /// <summary>
        /// Built once when the class is first used and only read afterwards. It has an entry for
        /// every named member of BIOSGeneratedEventCode. Settings map to their enum type from
        /// BiosAttributeEnums, and variable codes to ushort or uint. The _FUTURE codes map to int
        /// and Unknown to object. The two PLDM password lengths map to ulong, and every other PLDM
        /// code to string. Adding the same key twice makes the initializer throw, which fails the
        /// type's initialization, and every later call into this class then fails as well.
        /// </summary>
        private static readonly Dictionary<BIOSGeneratedEventCode, Type> _typeMap = new Dictionary<BIOSGeneratedEventCode, Type>()
        {
            { BIOSGeneratedEventCode.Unknown, typeof(object) },
            { BIOSGeneratedEventCode.BootList, typeof(ushort) },
            { BIOSGeneratedEventCode.SecureBoot, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.SecureBoot) },
            { BIOSGeneratedEventCode.AttemptLegacyBoot, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.AttemptLegacyBoot) },
            { BIOSGeneratedEventCode.SDCardBoot, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.SDCardBoot) },
            { BIOSGeneratedEventCode.AutoAddBootDevice, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.AutoAddBootDevice) },
            { BIOSGeneratedEventCode.ThunderboltBoot, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.ThunderboltBoot) },
            { BIOSGeneratedEventCode.USB, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.USB) },            
            { BIOSGeneratedEventCode.UEFIBootPathSecurity, typeof(ushort) },
            { BIOSGeneratedEventCode.AutoOSRecoveryThreshold, typeof(ushort) },            
            { BIOSGeneratedEventCode.BIOSIntegrityCheck, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.BIOSIntegrityCheck) },            
            { BIOSGeneratedEventCode.BIOSAutoRecovery, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.BIOSAutoRecovery) },
            { BIOSGeneratedEventCode.AllowBIOSDowngrade, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.AllowBIOSDowngrade)},
            { BIOSGeneratedEventCode.CapsuleFirmwareUpdate, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.CapsuleFirmwareUpdate)},
            { BIOSGeneratedEventCode.TPMClear, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.TPMClear)},
            { BIOSGeneratedEventCode.TPMActivation, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.TPMActivation)},
            { BIOSGeneratedEventCode.TPMPPIClearOverride, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.TPMPPIClearOverride)},
            { BIOSGeneratedEventCode.TPMRemoteActivation, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.TPMRemoteActivation)},
            { BIOSGeneratedEventCode.WakeOnLAN, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.WakeOnLAN)},
            { BIOSGeneratedEventCode.AutoOn, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.AutoOn)},
            { BIOSGeneratedEventCode.USBWake, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.USBWake)},
            { BIOSGeneratedEventCode.WakeOnDock, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.WakeOnDock)},
            { BIOSGeneratedEventCode.Microphone, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.Microphone)},
            { BIOSGeneratedEventCode.RemoteWipeInternalDrives, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.RemoteWipeInternalDrives)},
            { BIOSGeneratedEventCode.AdminPasswordMinLen, typeof(ushort) },
            { BIOSGeneratedEventCode.StrongPassword, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.StrongPassword)},
            { BIOSGeneratedEventCode.AdminSetupLockout, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.AdminSetupLockout)},
            { BIOSGeneratedEventCode.DisablePOSTIntrusionAlert, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.DisablePOSTIntrusionAlert)},
            { BIOSGeneratedEventCode.ClearBIOSLogs, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.ClearBIOSLogs) },
            { BIOSGeneratedEventCode.ClearPowerLogs, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.ClearPowerLogs)},
            { BIOSGeneratedEventCode.ClearThermalLogs, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.ClearThermalLogs)},
            { BIOSGeneratedEventCode.ClearTorritixRmtLog, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.ClearTorritixRMTLog)},
            { BIOSGeneratedEventCode.ChassisIntrusionSensorState, typeof(uint) },
            { BIOSGeneratedEventCode.ChassisIntrusionReporting, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.ChassisIntrusionReporting) },
            { BIOSGeneratedEventCode.TPM2_0, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.TPM2_0) },
            { BIOSGeneratedEventCode.TPM1_2, typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.TPM1_2) },
            { BIOSGeneratedEventCode.TPMOwned_FUTURE, typeof(int) },
            { BIOSGeneratedEventCode.TPMClear_FUTURE, typeof(int) },
            { BIOSGeneratedEventCode.TPMPPIClearOverride_FUTURE, typeof(int) },            
            { BIOSGeneratedEventCode.AdminPasswordState, typeof(ushort) },
            { BIOSGeneratedEventCode.ChassisDoorState,  typeof(Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums.ChassisDoorState) },

            { BIOSGeneratedEventCode.PLDM_PasswordMinLen, typeof(ulong) },
            { BIOSGeneratedEventCode.PLDM_AdminPasswordMinLen, typeof(ulong) },
            { BIOSGeneratedEventCode.PLDM_Microphone, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_Camera, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_SecureBoot, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_UefiBootPathSecurity, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_AutoOSRecoveryThreshold, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_AllowBiosDowngrade, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_CapsuleFirmwareUpdate, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_BiosRcvrFrmHdd, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_TpmSecurity, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_AutoOn, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_WakeOnLan, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_UsbWake, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_WakeOnDock, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_RemoteWipeInternalDrives, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_AdminSetupLockout, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_BiosLogClear, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_PowerLogClear, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_ThermalLogClear, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_StrongPassword, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_AttemptLegacyBoot, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_TpmClear, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_ClearTorritixRmtLog, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_ChasIntrusion, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_ChassisIntrusionReset, typeof(string) },
            { BIOSGeneratedEventCode.PLDM_ChassisDoorState, typeof(string) },
        };

        /// <summary>
        /// Returns the value type registered for the code. For example, SecureBoot gives the
        /// SecureBoot enum type, BootList gives ushort, PLDM_AdminPasswordMinLen gives ulong and
        /// PLDM_Camera gives string.
        /// </summary>
        public static Type GetDataType(this BIOSGeneratedEventCode code)
        {
            // Since every named member has an entry, only an integer cast to the enum with no
            // matching member, such as 28 or 999, reaches the throw.
            if (!_typeMap.ContainsKey(code))
            {
                // For an undefined value the interpolated code prints as its number, giving text
                // such as "28 is not in typemap dictionary".
                throw new ArgumentOutOfRangeException($"{code} is not in typemap dictionary");
            }

            // This lookup repeats the ContainsKey check; reaching it means the key exists, so the
            // indexer cannot throw KeyNotFoundException.
            return _typeMap[code];
        }

        /// <summary>
        /// Picks the record class that carries events for the code. Unlike GetDataType it accepts
        /// any value, defined or not: (BIOSGeneratedEventCode)28 gets BiosEventRecord here even
        /// though GetDataType throws for it.
        /// </summary>
        public static Type GetRecordType(this BIOSGeneratedEventCode code)
        {
            switch (code)
            {
                // The two PLDM length codes, whose data type is ulong, use the integer record.
                case BIOSGeneratedEventCode.PLDM_PasswordMinLen:
                case BIOSGeneratedEventCode.PLDM_AdminPasswordMinLen:
                    return typeof(PldmIntegerEventRecord);
                // Every other PLDM code, all with string data type, uses the enumeration record. A
                // new PLDM code must be added to one of these two groups, or it falls through to
                // BiosEventRecord.
                case BIOSGeneratedEventCode.PLDM_Microphone:
                case BIOSGeneratedEventCode.PLDM_Camera:
                case BIOSGeneratedEventCode.PLDM_SecureBoot:
                case BIOSGeneratedEventCode.PLDM_UefiBootPathSecurity:
                case BIOSGeneratedEventCode.PLDM_AutoOSRecoveryThreshold:
                case BIOSGeneratedEventCode.PLDM_AllowBiosDowngrade:
                case BIOSGeneratedEventCode.PLDM_CapsuleFirmwareUpdate:
                case BIOSGeneratedEventCode.PLDM_BiosRcvrFrmHdd:
                case BIOSGeneratedEventCode.PLDM_TpmSecurity:
                case BIOSGeneratedEventCode.PLDM_AutoOn:
                case BIOSGeneratedEventCode.PLDM_WakeOnLan:                
                case BIOSGeneratedEventCode.PLDM_UsbWake:
                case BIOSGeneratedEventCode.PLDM_WakeOnDock:
                case BIOSGeneratedEventCode.PLDM_RemoteWipeInternalDrives:
                case BIOSGeneratedEventCode.PLDM_AdminSetupLockout:
                case BIOSGeneratedEventCode.PLDM_BiosLogClear:
                case BIOSGeneratedEventCode.PLDM_PowerLogClear:
                case BIOSGeneratedEventCode.PLDM_ThermalLogClear:
                case BIOSGeneratedEventCode.PLDM_StrongPassword:
                case BIOSGeneratedEventCode.PLDM_AttemptLegacyBoot:
                case BIOSGeneratedEventCode.PLDM_TpmClear:
                case BIOSGeneratedEventCode.PLDM_ClearTorritixRmtLog:
                case BIOSGeneratedEventCode.PLDM_ChasIntrusion:
                case BIOSGeneratedEventCode.PLDM_ChassisIntrusionReset:
                case BIOSGeneratedEventCode.PLDM_ChassisDoorState:
                    return typeof(PldmEnumerationEventRecord);
                // Only these four codes use BiosVariableEventRecord. The group is listed by code,
                // not by data type, so changing a code's entry in _typeMap does not move it into
                // or out of this group.
                case BIOSGeneratedEventCode.BootList:
                case BIOSGeneratedEventCode.AdminPasswordMinLen:
                case BIOSGeneratedEventCode.ClearBIOSLogs:
                case BIOSGeneratedEventCode.AdminPasswordState:
                    return typeof(BiosVariableEventRecord);
                // Any newly added code ends up here unless it is listed above.
                default:
                    // Every other code from 0 to 41 lands here, including the enum-typed settings,
                    // UEFIBootPathSecurity, AutoOSRecoveryThreshold and the _FUTURE codes, along
                    // with any value that has no named member.
                    return typeof(BiosEventRecord);
            }
        }
    }
}
