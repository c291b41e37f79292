/*
 * Names the HAL control keys. None has an explicit value, so FKT_Key_ is 0 and each following key
 * counts up by one, ending at FKT_Key_EnrollFinger (12).
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    internal enum ControlKeyHalTypeEnum
    {
        FKT_Key_,
        FKT_Key_Info,
        FKT_Key_Clear,
        FKT_Key_OK,
        FKT_Key_Up,
        FKT_Key_Down,
        FKT_Key_Move_Start,
        FKT_Key_Move_End,
        FKT_Key_Manual,
        FKT_Key_Automatik,
        FKT_Key_PIN,
        FKT_Key_Transponder,
        FKT_Key_EnrollFinger
    }
