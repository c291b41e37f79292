namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Configuration types; 0 means the type is not known.
    /// </summary>
    public enum KonfigurationTypeEnum
    {
        Unknown = 0,

        Controller = 1,

        Mobilfunk = 2,

        KommToolDebug = 3,

        BusDeviceParameter = 4,
    }
}
