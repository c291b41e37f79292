namespace DaldeLix.Common
{
    using System;

    /// <summary>
    /// Log message kinds. Higher values are more verbose (LoggingSystem.HighestVerbosity takes the largest);
    /// FileInfo and FuncCalls are flags a writer may add to its verbosity.
    /// </summary>
    public enum LogMsgType
    {
        None = 0,
        Fatal = 1,
        Error = 2,
        Warning = 3,
        Info = 4,
        Verbose = 5,
        Trace = 6,
        Debug = 7,
        Dump = 8,
        FileInfo = 0x100,
        FuncCalls = 0x200
    }

    /// <summary>
    /// One entry handed by a logger to the log writers.
    /// </summary>
    public class LogEntry
    {
        public LogMsgType MsgType { get; set; }
        public DateTime TimeStamp { get; set; }
        public string SubSystemName { get; set; }
        public string Message { get; set; }
        public Exception Exception { get; set; }
        public string Filename { get; set; }
        public int? FileLineNumber { get; set; }
        public string MethodName { get; set; }
    }

    /// <summary>
    /// Entry of the discarded manifest file (kept for the obsolete manifest members).
    /// </summary>
    [Obsolete("Manifest file is being discarded")]
    public class ManifestEntry
    {
    }
}
