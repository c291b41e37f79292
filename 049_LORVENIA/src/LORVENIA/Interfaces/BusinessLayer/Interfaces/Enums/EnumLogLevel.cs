namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    /// <summary>
    /// Values are spaced so that a higher number means more detail. The services also use the
    /// mixed-case names of the same levels.
    /// </summary>
    public enum EnumLogLevel
    {
        OFF = 0,
        Off = OFF,
        FATAL = 1,
        Fatal = FATAL,
        ERROR = 2,
        Error = ERROR,
        WARN = 4,
        Warn = WARN,
        INFO = 10,
        Info = INFO,
        Information = INFO,
        DEBUG = 100,
        Debug = DEBUG,
        TRACE = 120,
        Trace = TRACE,
        Verbose = 150,
        ALL = 200,
        All = ALL,
    }
}
