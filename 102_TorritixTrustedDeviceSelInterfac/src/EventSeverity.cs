namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Actual value of an event severity
    /// </summary>
    public enum EventSeverity : uint
    {
        /// <summary>
        /// Numeric values match SeverityLevel for Fatal through Debug and for Unknown, so casting
        /// between the two enums keeps meaning.
        /// </summary>
        Fatal       = 0x0,
        Error       = 0x1,
        Warning     = 0x2,
        Information = 0x3,
        Verbose     = 0x4,
        Debug       = 0x5,
        Unknown     = 0xFFFFFFFF,
    }
}
