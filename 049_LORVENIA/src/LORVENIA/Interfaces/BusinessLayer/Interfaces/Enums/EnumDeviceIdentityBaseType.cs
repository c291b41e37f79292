/*
 * Unknown = 0 is the default. TC_ZT = 4 is a separate value, not TC | ZT, which would equal DC =
 * 3.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumDeviceIdentityBaseType
    {
        Unknown = 0,
        TC = 1,
        ZT = 2,
        DC = 3,
        TC_ZT = 4,
    }
}
