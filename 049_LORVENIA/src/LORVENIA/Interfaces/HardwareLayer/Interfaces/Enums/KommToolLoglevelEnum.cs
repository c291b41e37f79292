using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Levels in rising detail; a higher value logs more.
    /// </summary>
    public enum KommToolLoglevelEnum
    {
        Off = 0,
        Exception = 1,
        Error = 2,
        Warning = 3,
        Message = 4,
        Debug = 5,
        LowLevelDebug = 6
    }
}
