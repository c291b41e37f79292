namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    /// <summary>
    /// Values are spaced so that a higher number means more detail.
    /// </summary>
    public enum EnumLogLevel
    {
        OFF = 0,
        FATAL = 1,
        ERROR = 2,
        WARN = 4,
        INFO = 10,
        DEBUG = 100,
        TRACE = 120,
        ALL = 200
    }
}
