/*
 * Enumerates the event codes in two ranges. Values 0 to 41 are used by the attribute enums and the
 * VariableTypeAttributes keys. Values 1000 to 1026 are the PLDM_ codes.
 * BIOSGeneratedEventCodesHelper keys its type map on these members and switches on them to choose
 * a record class, so a new member needs a type map entry, or GetDataType throws for it.
 */
namespace Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    public enum BIOSGeneratedEventCode
    {
        /// <summary>
        /// Zero, so it is the enum's default value; the type map gives it object.
        /// </summary>
        Unknown = 0,
        BootList = 1,
        SecureBoot = 2,
        AttemptLegacyBoot = 3,
        SDCardBoot = 4,
        AutoAddBootDevice = 5,
        ThunderboltBoot = 6,
        USB = 7,
        UEFIBootPathSecurity = 8,
        AutoOSRecoveryThreshold = 9,
        BIOSIntegrityCheck = 10,
        BIOSAutoRecovery = 11,
        AllowBIOSDowngrade = 12,
        CapsuleFirmwareUpdate = 13,
        TPMClear = 14,
        TPMActivation = 15,
        TPMPPIClearOverride = 16,
        TPMRemoteActivation = 17,
        WakeOnLAN = 18,
        AutoOn = 19,
        USBWake = 20,
        WakeOnDock = 21,
        Microphone = 22,
        RemoteWipeInternalDrives = 23,
        AdminPasswordMinLen = 24,
        StrongPassword = 25,
        AdminSetupLockout = 26,
        DisablePOSTIntrusionAlert = 27,
        /// <summary>
        /// No member has value 28, so casting 28 to this enum gives a code that GetDataType
        /// rejects.
        /// </summary>
        ClearBIOSLogs = 29,
        ClearPowerLogs = 30,
        ClearThermalLogs = 31,
        ClearTorritixRmtLog = 32,
        ChassisIntrusionSensorState = 33,
        ChassisIntrusionReporting = 34,
        TPM2_0 = 35,
        TPM1_2 = 36,
        /// <summary>
        /// The three _FUTURE codes have int as their data type and, not being listed in
        /// GetRecordType, get BiosEventRecord.
        /// </summary>
        TPMOwned_FUTURE = 37,
        TPMClear_FUTURE = 38,
        TPMPPIClearOverride_FUTURE = 39,
        AdminPasswordState = 40,
        ChassisDoorState = 41,

        /// <summary>
        /// GetRecordType sends every member from 1000 on to a PLDM record type: the two password
        /// lengths to the integer record and the rest to the enumeration record.
        /// </summary>
        PLDM_PasswordMinLen = 1000,
        PLDM_AdminPasswordMinLen = 1001,
        PLDM_Microphone = 1002,
        PLDM_Camera = 1003,
        PLDM_SecureBoot = 1004,
        PLDM_UefiBootPathSecurity = 1005,
        PLDM_AutoOSRecoveryThreshold = 1006,
        PLDM_AllowBiosDowngrade = 1007,
        PLDM_CapsuleFirmwareUpdate = 1008,
        PLDM_BiosRcvrFrmHdd = 1009,
        PLDM_TpmSecurity = 1010,
        PLDM_AutoOn = 1011,
        PLDM_WakeOnLan = 1012,
        PLDM_UsbWake = 1013,
        PLDM_WakeOnDock = 1014,
        PLDM_RemoteWipeInternalDrives = 1015,
        PLDM_AdminSetupLockout = 1016,
        PLDM_BiosLogClear = 1017,
        PLDM_PowerLogClear = 1018,
        PLDM_ThermalLogClear = 1019,
        PLDM_StrongPassword = 1020,
        PLDM_AttemptLegacyBoot = 1021,
        PLDM_TpmClear = 1022,
        PLDM_ClearTorritixRmtLog = 1023,
        PLDM_ChasIntrusion = 1024,
        PLDM_ChassisIntrusionReset = 1025,
        PLDM_ChassisDoorState = 1026,
    }
}
