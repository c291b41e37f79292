namespace Torritix.TrustedDevice.Sel.Interfaces
{
    /// <summary>
    /// Gets the severity level mapping for the events
    /// </summary>
    public enum SeverityLevel : uint
    {
        Fatal       = 0x0,
        Error       = 0x1,
        Warning     = 0x2,
        Information = 0x3,
        Verbose     = 0x4,
        Debug       = 0x5,
        /// <summary>
        /// All lies outside EventSeverity's range and is used as the default filter for Fetch;
        /// Unknown keeps the same value as in EventSeverity.
        /// </summary>
        All         = 0xFFFFFFFE,
        SEV_ALL     = All,
        Unknown     = 0xFFFFFFFF,
        // no severity asked for (the event log panel): every event passes
        Undefined   = Unknown,
    }
}
