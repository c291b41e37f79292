/*
 * Maps uint key event codes to hardware keys and the touch key. The codes are fixed values between
 * 1066 and 1084 and do not follow the order in which the members are listed.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    internal enum KeyEventHalTypeEnum : uint
    {
        // Allgemein
        Unknown = 0,

        // Hardwarekeys
        HardwareKey_Ok = 1079,
        HardwareKey_Cancel = 1067,
        HardwareKey_Up = 1072,
        HardwareKey_Down = 1082,
        HardwareKey_Info = 1073,

        HardwareKey_Key1_1 = 1075,
        HardwareKey_Key1_2 = 1071,
        HardwareKey_Key2_1 = 1066,
        HardwareKey_Key2_2 = 1069,

        // Touchkeys
        TouchKey = 1084,
    }
