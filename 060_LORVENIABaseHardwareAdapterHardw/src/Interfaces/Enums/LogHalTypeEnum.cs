/*
 * Orders the HAL log levels as uint values, from Off (0) up to HardwareLowLevel (7).
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    internal enum LogHalTypeEnum : uint
    {
        Off = 0,
        Exception,
        Error,
        Warning,
        Message,
        Debug,
        Develop,
        HardwareLowLevel
    }
