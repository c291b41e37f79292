/*
 * Default, HARDWARE and Controller all mean 1. An uninitialised value is therefore 0, which is
 * Unknown, not Default.
 */
namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    public enum KonfigurationTypeEnum
    {
        Unknown = 0,
        Controller = 1,
        Default = Controller,
        HARDWARE = Controller,
        Mobilfunk = 2,
        MOBILFUNK = Mobilfunk,
        MobilfunkConnection = Mobilfunk,
        KommToolDebug = 3,
        MobilfunkKomTool = KommToolDebug,
        BusDeviceParameter = 4,
        DeviceParameter = BusDeviceParameter,
    }
}
