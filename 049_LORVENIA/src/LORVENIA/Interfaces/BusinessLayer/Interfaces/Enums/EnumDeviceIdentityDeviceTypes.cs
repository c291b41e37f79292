namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumDeviceIdentityDeviceTypes
    {
        NoTyp = 0,

        /// <summary>
        /// Numbers group by type: TC from 1, ZT from 101, DC from 200. The device type is stored
        /// and compared as text, so a second name of a value comes right after it and the first
        /// name is the one written.
        /// </summary>
        TCDevelopment = 1,
        TCK11 = 2,
        TCK22 = 3,
        TCK24 = 4,
        TCK12 = 5,
        TCK16 = 6,
        TCI12 = 7,
        CO_TCI12 = 8,
        TCR02 = 9,
        TCR04 = 10,
        TCR08 = 11,
        DIGITAL_INPUT_MODULE_TYPE = 12,

        ZTKaro = 101,
        LORVENIACoreDevice = ZTKaro,
        Z_KS_710 = ZTKaro,
        // A device type without settings of its own (e.g. a display style) takes the Karo's.
        Default = ZTKaro,
        ZTKaroTouch = 102,
        LORVENIAHardwareAdapter = ZTKaroTouch,
        ZTSimulator = 103,
        ZTMobileApp = 104,
        ZTWebApp = 105,
        KeypadII = 106,
        KeypadIII = 107,
        BicII = 108,
        BicIII = 109,

        DCDevelopment = 200,

        // A simulated device of any base type (the simulated time terminal is ZTSimulator).
        Simulation = 900,
    }
}
