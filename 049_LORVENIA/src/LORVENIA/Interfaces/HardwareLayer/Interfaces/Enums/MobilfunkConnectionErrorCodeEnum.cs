/*
 * Unknown is -1, so a zeroed value reads as NoError, which is also named None and OK, and not as
 * Unknown.
 */
namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    public enum MobilfunkConnectionErrorCodeEnum
    {
        Unknown = -1,
        NoError = 0,
        None = NoError,
        OK = NoError,
        ErrorSystem = 1,
        ModemNotAvailable = 2,
        ModemBusy = 3,
        ErrorSimCard = 4,
        ErrorGetInformation = 5,
        ErrorStartPpp = 6,
        ErrorGetPublicIp = 7,
        CouldNotConnectNetwork = 8,
    }
}
