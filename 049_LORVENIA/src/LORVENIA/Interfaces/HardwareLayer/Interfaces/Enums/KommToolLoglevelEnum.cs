/*
 * Log levels are numbered from Off = 0 to Verbose = 7, so a numeric comparison puts them in order.
 * Warn, Information and Trace are aliases for 3, 4 and 6.
 */
using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    public enum KommToolLoglevelEnum
    {
        Off = 0,
        Exception = 1,
        Error = 2,
        Warning = 3,
        Warn = Warning,
        Message = 4,
        Information = Message,
        Debug = 5,
        LowLevelDebug = 6,
        Trace = LowLevelDebug,
        Verbose = 7,
    }
}
