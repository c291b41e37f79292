namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Key types. Function keys start at 1 and control keys at 100.
    /// </summary>
    public enum EreignisTasteTypesEnum
    {
        /// <summary>
        /// Without an explicit value this member is 0, the default.
        /// </summary>
        Unknown,

        //Funktionstasten

        Book = 1,
        Book1_1 = 2,
        Book1_2 = 3,
        Book2_1 = 4,
        Book2_2 = 5,

        //Steuerungstasten

        Control = 100,

        ControlOk = 101,
        ControlCancel = 102,

        ControlUp = 103,
        ControlDown = 104,

        ControlInfo = 105,

        ControlMoveStart = 106,
        ControlMoveEnd = 107,

        ControlManual = 108,
        ControlAutomatic = 109,

        ControlPinDialog = 110,
        ControlTransponderDialog = 111
    }
}
