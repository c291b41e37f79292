/*
 * Registration states run from 0 to 10 with no aliases. A zeroed value means NotRegistered, and
 * Unknown is 4, not 0.
 */
namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    public enum MobilfunkConnectionNetworkStateEnum
    {
        NotRegistered = 0,
        RegisteredHome = 1,
        NotRegisteredSearching = 2,
        RegistrationDenied = 3,
        Unknown = 4,
        RegisteredRoaming = 5,
        RegisteredHomeSmsOnly = 6,
        RegisteredRoamingSmsOnly = 7,
        EmergencyOnly = 8,
        RegisteredHomeCsfb = 9,
        RegisteredRoamingCsfb = 10
    }
}
