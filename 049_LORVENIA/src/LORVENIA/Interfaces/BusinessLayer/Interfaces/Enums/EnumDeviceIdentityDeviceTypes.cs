namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumDeviceIdentityDeviceTypes
    {
        NoTyp = 0,

        /// <summary>
        /// Numbers group by type: TC from 1, ZT from 101, DC from 200.
        /// </summary>
        TCDevelopment = 1,
        TCK11 = 2,
        TCK22 = 3,
        TCK24 = 4,
        TCK12 = 5,

        ZTKaro = 101,
        ZTKaroTouch = 102,
        ZTSimulator = 103,
        ZTMobileApp = 104,
        ZTWebApp = 105,

        DCDevelopment = 200,
    }
}
