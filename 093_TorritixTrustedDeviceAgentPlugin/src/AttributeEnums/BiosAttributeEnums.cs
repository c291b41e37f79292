/*
 * Declares one enum per BIOS setting. BiosAttributeEnum ties each enum to the
 * BIOSGeneratedEventCode it describes, and BiosAttributeToken tags each member with the token
 * numbers for that state. A member's numeric value and its token are separate numbers:
 * SecureBoot.Enabled has value 1 but token 444. For every enum here, BIOSGeneratedEventCodesHelper
 * pairs the same code with the same enum type in its type map, so a code or type changed on one
 * side must be changed on the other. Most two-state enums give the lower token to the member with
 * value 1 and the next token to value 0.
 */
using Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums;
using Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
using UInt16 = System.UInt16;

namespace Torritix.TrustedDevice.Agent.Plugin.BiosEventCapture.AttributeEnums
{
    /// <summary>
    /// Token 984 marks value 1 and 985 marks value 0. Tokens sit in attributes apart from the
    /// member values, so renumbering a member does not change the token it carries.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.DisablePOSTIntrusionAlert)]
    public enum DisablePOSTIntrusionAlert
    {
        [BiosAttributeToken(984)]
        Enabled = 1,
        [BiosAttributeToken(985)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.SecureBoot)]
    public enum SecureBoot
    {
        [BiosAttributeToken(444)]
        Enabled = 1,
        [BiosAttributeToken(445)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.SDCardBoot)]
    public enum SDCardBoot
    {
        [BiosAttributeToken(800)]
        Enabled = 1,
        [BiosAttributeToken(801)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.ThunderboltBoot)]
    public enum ThunderboltBoot
    {
        [BiosAttributeToken(1142)]
        Enabled = 1,
        [BiosAttributeToken(1143)]
        Disabled = 0,
    }

    /// <summary>
    /// Tokens here do not follow member order: value 0 (Blocked) carries 1284, while values 1 and 2
    /// carry the adjacent tokens 1272 and 1273.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.USB)]
    public enum USB
    {
        [BiosAttributeToken(1284)]
        Blocked = 0,
        [BiosAttributeToken(1272)]
        ReadonlyAccess = 1,
        [BiosAttributeToken(1273)]
        WriteAccess = 2,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.BIOSIntegrityCheck)]
    public enum BIOSIntegrityCheck
    {
        [BiosAttributeToken(1174)]
        Enabled = 1,
        [BiosAttributeToken(1175)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.BIOSAutoRecovery)]
    public enum BIOSAutoRecovery
    {
        [BiosAttributeToken(1152)]
        Enabled = 1,
        [BiosAttributeToken(1153)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.AllowBIOSDowngrade)]
    public enum AllowBIOSDowngrade
    {
        [BiosAttributeToken(969)]
        Enabled = 1,
        [BiosAttributeToken(970)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.CapsuleFirmwareUpdate)]
    public enum CapsuleFirmwareUpdate
    {
        [BiosAttributeToken(1121)]
        Enabled = 1,
        [BiosAttributeToken(1122)]
        Disabled = 0,
    }

    /// <summary>
    /// TPMClear, TPMPPIClearOverride and TPMActivation use the adjacent token pairs 656/657,
    /// 658/659 and 660/661.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPMClear)]
    public enum TPMClear
    {
        [BiosAttributeToken(656)]
        Enabled = 1,
        [BiosAttributeToken(657)]
        Disabled = 0,
    }

    /// <summary>
    /// Here value 1 is Deactivate and value 0 is Activate, so a 1 means the reverse of the Enabled
    /// = 1 pattern used by the neighbouring enums.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPMActivation)]
    public enum TPMActivation
    {
        [BiosAttributeToken(660)]
        Deactivate = 1,
        [BiosAttributeToken(661)]
        Activate = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.TPMPPIClearOverride)]
    public enum TPMPPIClearOverride
    {
        [BiosAttributeToken(658)]
        Enabled = 1,
        [BiosAttributeToken(659)]
        Disabled = 0,
    }

    /// <summary>
    /// Three states with consecutive tokens 773 to 775, in the same order as values 0 to 2.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.WakeOnLAN)]
    public enum WakeOnLAN
    {
        [BiosAttributeToken(773)]
        Disabled = 0,
        [BiosAttributeToken(774)]
        LanOnly = 1,
        [BiosAttributeToken(775)]
        LanWithPxeBoot = 2,
    }

    /// <summary>
    /// Enabled carries three tokens (786, 41 and 42), which AllowMultiple on BiosAttributeToken
    /// permits, while Disabled carries only 40, so going from Enabled to a single token is not one
    /// to one.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.AutoOn)]
    public enum AutoOn
    {
        [BiosAttributeToken(786)]
        [BiosAttributeToken(41)]
        [BiosAttributeToken(42)]
        Enabled = 1,
        [BiosAttributeToken(40)]
        Disabled = 0,
    }

    /// <summary>
    /// Values 0 to 2 carry consecutive tokens 883 to 885, and value 3 carries 900.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.USBWake)]
    public enum USBWake
    {
        [BiosAttributeToken(883)]
        Disabled = 0,
        [BiosAttributeToken(884)]
        CFJEnabled = 1,
        [BiosAttributeToken(885)]
        KeyboardAndMouseOnly = 2,
        [BiosAttributeToken(900)]
        CFJKeyboardandMouseEnabled = 3,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.WakeOnDock)]
    public enum WakeOnDock
    {
        [BiosAttributeToken(952)]
        Enabled = 1,
        [BiosAttributeToken(953)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.Microphone)]
    public enum Microphone
    {
        [BiosAttributeToken(522)]
        Enabled = 1,
        [BiosAttributeToken(523)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.StrongPassword)]
    public enum StrongPassword
    {
        [BiosAttributeToken(693)]
        Enabled = 1,
        [BiosAttributeToken(694)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.AttemptLegacyBoot)]
    public enum AttemptLegacyBoot
    {
        [BiosAttributeToken(1157)]
        Enabled = 1,
        [BiosAttributeToken(1158)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.AutoAddBootDevice)]
    public enum AutoAddBootDevice
    {
        [BiosAttributeToken(1268)]
        Enabled = 1,
        [BiosAttributeToken(1269)]
        Disabled = 0,
    }

    /// <summary>
    /// A third state, EnabledSilent = 2, takes token 146 after the Enabled/Disabled pair 144/145.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.ChassisIntrusionReporting)]
    public enum ChassisIntrusionReporting
    {
        [BiosAttributeToken(144)]
        Enabled = 1,
        [BiosAttributeToken(145)]
        Disabled = 0,
        [BiosAttributeToken(146)]
        EnabledSilent = 2,
    }

    /// <summary>
    /// Only Open has a token, 0x8002, written in hex unlike the others, and it still fits the
    /// ushort that BiosAttributeTokenAttribute takes. Closed has no token and carries the
    /// BiosAttributeOtherwise marker instead.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.ChassisDoorState)]
    public enum ChassisDoorState
    {
        [BiosAttributeToken(0x8002)]
        Open = 1,
        [BiosAttributeOtherwise]
        Closed = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.RemoteWipeInternalDrives)]
    public enum RemoteWipeInternalDrives
    {
        [BiosAttributeToken(50)]
        Enabled = 1,
        [BiosAttributeToken(51)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.AdminSetupLockout)]
    public enum AdminSetupLockout
    {
        [BiosAttributeToken(701)]
        Enabled = 1,
        [BiosAttributeToken(702)]
        Disabled = 0,
    }

    /// <summary>
    /// The log enums use Clear = 1 and Retain = 0 in place of Enabled/Disabled. Their token pairs
    /// are 1182/1183 here, then 1186/1187, 1190/1191 and 1166/1167 below.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.ClearBIOSLogs)]
    public enum ClearBIOSLogs
    {
        [BiosAttributeToken(1182)]
        Clear = 1,
        [BiosAttributeToken(1183)]
        Retain = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.ClearPowerLogs)]
    public enum ClearPowerLogs
    {
        [BiosAttributeToken(1186)]
        Clear = 1,
        [BiosAttributeToken(1187)]
        Retain = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.ClearThermalLogs)]
    public enum ClearThermalLogs
    {
        [BiosAttributeToken(1190)]
        Clear = 1,
        [BiosAttributeToken(1191)]
        Retain = 0,
    }

    /// <summary>
    /// The enum is spelled ClearTorritixRMTLog while its code is ClearTorritixRmtLog. The helper's
    /// type map pairs the two, so renaming either one means updating that entry as well.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.ClearTorritixRmtLog)]
    public enum ClearTorritixRMTLog
    {
        [BiosAttributeToken(1166)]
        Clear = 1,
        [BiosAttributeToken(1167)]
        Retain = 0,
    }

    /// <summary>
    /// The TPM2_0 and TPM1_2 enums use tokens 639/640 and 637/638, so the TPM1_2 pair comes first
    /// numerically.
    /// </summary>
    [BiosAttributeEnum(BIOSGeneratedEventCode.TPM2_0)]
    public enum TPM2_0
    {
        [BiosAttributeToken(639)]
        Enabled = 1,
        [BiosAttributeToken(640)]
        Disabled = 0,
    }

    [BiosAttributeEnum(BIOSGeneratedEventCode.TPM1_2)]
    public enum TPM1_2
    {
        [BiosAttributeToken(637)]
        Enabled = 1,
        [BiosAttributeToken(638)]
        Disabled = 0,
    }
}
